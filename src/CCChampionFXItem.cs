/*
 * Plays one cup reveal as a timed sequence that starts each time the object is enabled. It shows
 * the appear effect and the cup animation, plays focus and hides appear after time_focus, shows
 * normal after time_normal, and switches itself off after time_delay. Finish is then raised once.
 * Disabling runs Clear, which stops the animation and the effect and hides all four parts.
 */
using System;
using System.Collections;
using com.syvanex.io;
using UnityEngine;

public class CCChampionFXItem : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public const int MarshalId = 18;

    public Animation cup;
    public GameObject appear;
    public GameObject normal;
    public EffectController focus;

    /// <summary>
    /// The defaults of 4, 1 and 5 seconds give about 10 seconds from enable to Finish.
    /// </summary>
    public float time_focus = 4.0f;
    public float time_normal = 1.0f;
    public float time_delay = 5.0f;

    public Action Finish;

    protected void OnEnable()
    {
        StartCoroutine(RenderTask());
    }

    protected void OnDisable()
    {
        Clear();
    }

    IEnumerator RenderTask()
    {
        cup.gameObject.SetActive(true);

        appear.SetActive(true);
        cup.Play("Take 001", PlayMode.StopAll);

        yield return new WaitForSeconds(time_focus);
        focus.Play(true);
        appear.SetActive(false);

        yield return new WaitForSeconds(time_normal);
        normal.SetActive(true);
        
        yield return new WaitForSeconds(time_delay);
        // OnDisable, and so Clear, runs during this call and before Finish, so the owner sees the
        // item already hidden.
        gameObject.SetActive(false);

        if(Finish != null)
        {
            Finish();
            // Clearing after the call makes each assignment fire at most once; CCChampionFX.Play
            // sets it again before each run.
            Finish = null;
        }
    }

    void Clear()
    {
        cup.Stop();
        cup.gameObject.SetActive(false);

        appear.gameObject.SetActive(false);

        normal.gameObject.SetActive(false);
        
        focus.Stop();
        focus.gameObject.SetActive(false);
    }

    #region IMarshalableBehavior implementation
    /// <summary>
    /// The three delays go into the stream in the order unmarshal reads them back. The four object
    /// references go into a new ResourceHolder array.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        os.marshal(time_focus);
        os.marshal(time_normal);
        os.marshal(time_delay);

        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            loader = gameObject.AddComponent<ResourceHolder>();
        
        loader.holdedResource = new UnityEngine.Object[4];
        loader.holdedResource[0] = cup;
        loader.holdedResource[1] = appear;
        loader.holdedResource[2] = normal;
        loader.holdedResource[3] = focus;
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        time_focus = os.unmarshal_float();
        time_normal = os.unmarshal_float();
        time_delay = os.unmarshal_float();

        ResourceHolder loader = GetComponent<ResourceHolder>();
        cup = (Animation)loader.holdedResource[0];
        appear = (GameObject)loader.holdedResource[1];
        normal = (GameObject)loader.holdedResource[2];
        focus = (EffectController)loader.holdedResource[3];
        return os;
    }
    #endregion
}
