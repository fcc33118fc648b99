/*
 * Adds a digit readout to the particle effect: each renderer in bites shows one decimal digit of a
 * number by shifting its material's texture offset along a strip of ten cells. Play sets the
 * digits and then hands off to the base Play. marshal and unmarshal carry the bites references
 * through a ResourceHolder component rather than through the stream, which is returned unchanged.
 */
using com.syvanex.io;
using UnityEngine;

public class SheetController : EffectController, IMarshalableBehavior {
    public const int MarshalId = 5;
    public ParticleSystemRenderer[] bites;
    static readonly Vector2 Tiling = new Vector2(0.1f, 1);

    protected override void Awake() {
        base.Awake();

        for (int i = 0; i < bites.Length; ++i) {
            if (bites[i] != null)
                bites[i].enabled = false;
        }
    }

    public void Play(int num, bool play, float time = 0, float scale = 1.0f, float delay = 0f) {
        if (play) {
            string hits = num.ToString();
            int len = Mathf.Min(bites.Length, hits.Length), i = 0;
            for (i = 0; i < len; ++i) {
                bites[i].enabled = true;
                // The offset is 0.1 per digit value, with a tile width of 0.1. For example, for
                // 47, bite 0 gets offset 0.4 and bite 1 gets 0.7. Digits beyond the number of
                // bites are not shown, and unused bites are hidden.
                bites[i].material.mainTextureOffset = Vector2.right * Tiling.x * (hits[i] - '0');
                bites[i].material.mainTextureScale = Tiling;
            }
            for (; i < bites.Length; ++i) {
                bites[i].enabled = false;
            }
        }
        base.Play(play, time, scale, delay);
    }

    public OctetsStream marshal(OctetsStream os) {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) {
            holder = gameObject.AddComponent<ResourceHolder>();
        }
        // The holder's array is replaced on each call, with one slot per bite in the same order.
        holder.holdedResource = new UnityEngine.Object[bites.Length];
        int i = 0;
        foreach (var bite in bites) {
            holder.holdedResource[i ++] = bite;
        }
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os) {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) {
            return os;
        }
        var resources = holder.holdedResource;
        bites = new ParticleSystemRenderer[resources.Length];
        int i = 0;
        foreach (UnityEngine.Object obj in resources) {
            ParticleSystemRenderer bite = obj as ParticleSystemRenderer;
            // Entries stored as GameObjects are resolved to their renderer component.
            if (bite == null && obj != null) {
                bite = ((GameObject) obj).GetComponent<ParticleSystemRenderer>();
            }
            bites[i++] = bite;
        }
        return os;
    }
}
