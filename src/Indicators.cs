/*
 * Shows a single pointer label that slides onto a target object with a text. Each Slipping run
 * stores its request in referent and takes a new slipIndex. Close, Delaying and newer runs change
 * slipIndex, and an older run stops when its saved index no longer matches. Play pauses the
 * pointer by hiding it, or resumes by replaying the stored request. Every entry point does nothing
 * while this object is inactive in the hierarchy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Indicators : MonoBehaviour
{
    /// <summary>
    /// Holds the last pointer request so that Play can replay it after a pause.
    /// </summary>
    [Serializable]
    class Referent
    {
        public GameObject obj;
        public Vector3 offset;
        public string content;
        public GlintDirection dir;

        public Referent(GameObject go, Vector3 pos, string text, GlintDirection dr)
        {
            obj = go;
            offset = pos;
            content = text;
            dir = dr;
        }
    }
    
    /// <summary>
    /// Seconds each slide takes.
    /// </summary>
    private const float SlipTime = 0.5F;

    public GlintLabel pointer;
    Referent referent;
    /// <summary>
    /// Makes the bullet hint appear at most once for the life of this component.
    /// </summary>
    bool bulletIndicated;
    /// <summary>
    /// Generation counter. Each Slipping run takes the next value. Close and an expired Delaying
    /// set it to 0.
    /// </summary>
    int slipIndex;

    public static Indicators Instance
    {
        get;
        private set;
    }

    public void Awake()
    {
        Instance = this;
        pointer.gameObject.SetActive(false);
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Indicate(GameObject go, Vector3 offset, string text = "", GlintDirection dir = GlintDirection.Down)
    {
        if (!isAlive)
        {
            return;
        }

        StartCoroutine(Slipping(go, offset, text, dir));
    }

    public void IndicateRelive(GameObject go)
    {
        if (!isAlive)
        {
            return;
        }

        // If the options screen is open, the pointer is hidden at once. The request stays in
        // referent so Play(false) can show it later.
        StartCoroutine(Slipping(go, Vector3.up * 24, TextPool.GetConcept(9), GlintDirection.Down));
        if (GameOption.Instance != null && GameOption.Instance.IsVisible)
        {
            Play(true);
        }
    }

    public void IndicateBullet(GameObject go)
    {
        if (!isAlive || bulletIndicated)
        {
            return;
        }

        bulletIndicated = true;
        StartCoroutine(Slipping(go, Vector3.up * 24, TextPool.GetConcept(10), GlintDirection.Down));
        // Hides the bullet hint after 5 seconds unless a newer slide or a Close has happened
        // first.
        StartCoroutine(Delaying(5F));
    }

    public void Close()
    {
        slipIndex = 0;
        referent = null;

        NGUITools.SetActive(pointer.gameObject, false);
    }

    public void Play(bool pause, bool once = false)
    {
        if (pause)
        {
            NGUITools.SetActive(pointer.gameObject, false);
            return;
        }

        if (referent != null)
        {
            // A stored request is dropped if this object is inactive when play resumes.
            if (!isAlive)
            {
                referent = null;
                return;
            }
            
            // With once, the pointer is shown where it was instead of sliding again.
            if (once)
            {
                NGUITools.SetActive(pointer.gameObject, true);
                return;
            }

            StartCoroutine(Slipping(referent.obj, referent.offset, referent.content, referent.dir));
        }
    }
    
    IEnumerator Slipping(GameObject go, Vector3 offset, string text, GlintDirection dir)
    {
        referent = new Referent(go, offset, text, dir);
        // If another run starts or Close is called, this loop and the final placement are skipped.
        int tmpIndex = ++slipIndex;
        pointer.Text = text;
        pointer.Set(dir);
        NGUITools.SetActive(pointer.gameObject, true);

        float time = 0;
        Vector3 des = go.transform.position;
        while (tmpIndex == slipIndex && time < SlipTime)
        {
            yield return 0;
            time += Time.deltaTime;
            // Slerps the world position from the origin to the target over SlipTime, then adds
            // offset in local space on every frame.
            pointer.cachedTrans.position = Vector3.Slerp(Vector3.zero, des, time / SlipTime);
            pointer.cachedTrans.localPosition += offset;
        }

        if (tmpIndex == slipIndex)
        {
            pointer.cachedTrans.position = des;
            pointer.cachedTrans.localPosition += offset;
            Vector3 position = pointer.cachedTrans.localPosition;
            // The final local z is zeroed so the label sits on the UI plane.
            position.z = 0;
            pointer.cachedTrans.localPosition = position;
        }
    }

    IEnumerator Delaying(float delay)
    {
        int tmpIndex = slipIndex;
        yield return new WaitForSeconds(delay);

        if (tmpIndex == slipIndex)
        {
            slipIndex = 0;
            NGUITools.SetActive(pointer.gameObject, false);
        }
    }

    bool isAlive
    {
        get
        {
            return gameObject.activeInHierarchy;
        }
    }
}
