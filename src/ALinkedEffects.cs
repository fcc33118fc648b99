/*
 * Groups the effect objects, lasers and spawned effects set up on one object by event type, so
 * callers trigger them with a single type value. Awake hides each effect source, makes sure it
 * carries an EffectController, and sorts effects and emits into per-type lists in array order.
 * Show plays every effect of a type through its controller, falling back to a candidate type. When
 * showing, it also asks Level to spawn the listed cached effects at offsets around this transform.
 * Lase starts or stops all lasers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ALinkedEffects : MonoBehaviour
{
    public enum Type
    {
        None = -1,
        Buff,
        Hit,
        Dead,
        Ready,
        Fire,
        Skill,
        Fire02,
        Appear,
        Disappear,
        Skill_Buff,
		Gash,
    }

    /// <summary>
    /// An effect object already placed in the hierarchy. Its delay and life are handed to its
    /// controller's Play, together with the scale, on each Show.
    /// </summary>
    [Serializable]
    public class EffectObj
    {
        public GameObject src;
        public Type type;
        public float delay;
        public float life;

        public EffectController fxRuler
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A named effect spawned through Level on Show. Its offset is measured along this object's
    /// right, up and forward axes, and its angles are passed on unchanged.
    /// </summary>
    [Serializable]
    public class EmitObj
    {
        public string name;
        public Type type;
        public Vector3 offset;
        public Vector3 angles;
        public float delay;
    }

    public EffectObj[] effects;
    public ALineLaser[] lasers;
    public EmitObj[] emits;

	protected Transform cachTrans;
    /// <summary>
    /// A list is created only when an entry is added, so every stored list holds at least one
    /// element.
    /// </summary>
    protected readonly Dictionary<Type, LinkedList<EffectObj>> effectMap = new Dictionary<Type, LinkedList<EffectObj>>();
    protected readonly Dictionary<Type, LinkedList<EmitObj>> emitMap = new Dictionary<Type, LinkedList<EmitObj>>();

    protected void Awake()
    {
        cachTrans = transform;

        if (effects != null)
        {
            for (int i = 0; i < effects.Length; i++)
            {
                EffectObj fx = effects[i];
                if (fx != null && fx.src != null)
                {
                    fx.src.SetActive(false);
                    fx.fxRuler = fx.src.GetComponent<EffectController>();
                    // An existing controller is reused, so each registered source has one when
                    // Show runs.
                    if (fx.fxRuler == null) fx.fxRuler = fx.src.AddComponent<EffectController>();

                    LinkedList<EffectObj> list;
                    if (!effectMap.TryGetValue(fx.type, out list))
                    {
                        effectMap[fx.type] = list = new LinkedList<EffectObj>();
                    }

					ParticleAnimator animator = fx.src.GetComponent<ParticleAnimator>();
					if (animator != null)
					{
						// A legacy ParticleAnimator with autodestruct destroys its object once the
						// particles end, and the source must survive so it can be played again.
						animator.autodestruct = false;
					}
					
                    list.AddLast(fx);
                }
            }
        }

        if (emits != null)
        {
            for (int i = 0; i < emits.Length; i++)
            {
                EmitObj emitObj = emits[i];
                if (emitObj != null && !string.IsNullOrEmpty(emitObj.name))
                {
                    LinkedList<EmitObj> emitLists;
                    if (!emitMap.TryGetValue(emitObj.type, out emitLists))
                    {
                        emitMap[emitObj.type] = emitLists = new LinkedList<EmitObj>();
                    }
                    emitLists.AddLast(emitObj);
                }
            }
        }
    }

    public void Show(Type type, bool show, float scale = 1, Type candidate = Type.None)
    {
        LinkedList<EffectObj> list;
        if (effectMap.TryGetValue(type, out list))
        {
            foreach (EffectObj fill in list)
            {
                if (fill.fxRuler != null)
                {
                    fill.fxRuler.Play(show, fill.life, scale, fill.delay);
                }
            }
        }
        else
        {
            // The candidate is used only when the type has no entry at all, never in addition to
            // it.
            if (candidate != Type.None && effectMap.TryGetValue(candidate, out list))
            {
                foreach (EffectObj fill in list)
                {
                    if (fill.fxRuler != null)
                    {
                        fill.fxRuler.Play(show, fill.life, scale, fill.delay);
                    }
                }
            }
        }

        LinkedList<EmitObj> emitList;
        // Emits are spawned only when showing. Hiding a type does not remove effects that were
        // already spawned.
        if (show && cachTrans != null && Level.Instance != null && emitMap.TryGetValue(type, out emitList))
        {
            foreach (EmitObj emitObj in emitList)
            {
                // An offset of (1, 0, 2) places the effect one unit to the right of this object
                // and two units in front of it.
                Level.Instance.AddCacheEffect(cachTrans.position + cachTrans.right * emitObj.offset.x + cachTrans.forward * emitObj.offset.z + cachTrans.up * emitObj.offset.y, emitObj.angles, emitObj.name, emitObj.delay);
            }
        }
    }

    public void Lase(float dis = -1, float scale = 1, float width = 1)
    {
        if (lasers != null)
        {
            // Any distance of zero or less, including the default -1, stops and hides every laser.
            if (dis > 0)
            {
                for (int i = 0; i < lasers.Length; i++)
                {
                    lasers[i].gameObject.SetActive(true);
                    lasers[i].Emit(dis, scale, width);
                }
            }
            else
            {
                for (int i = 0; i < lasers.Length; i++)
                {
                    lasers[i].Stop();
                    lasers[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void Close()
    {
        for (int i = 0; i < effects.Length; i++)
        {
            EffectObj fill = effects[i];
            if (fill != null && fill.src != null)
            {
                fill.src.SetActive(false);
            }
        }
        // Called with no argument, so dis is -1 and every laser is stopped.
        Lase();
    }
}
