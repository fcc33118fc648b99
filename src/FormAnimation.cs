/*
 * Cross-fades NGUI panels so that only one form counts as active at a time. Show moves the current
 * form into a shared fade-out queue, resets the new form to zero alpha and activates it. A lazily
 * created host object's Update then lowers each queued panel's alpha until it reaches zero,
 * deactivates it and raises OnHide. Only once that queue is empty does it raise the active form
 * back toward full alpha. Close either queues the active form or, when forced, hides it at once.
 */
using System;
using UnityEngine;

public class FormAnimation : MonoBehaviour
{
    /// <summary>
    /// Created on first need and kept across scene loads, so Update keeps driving the static queue
    /// after scene changes.
    /// </summary>
    private static FormAnimation instance;
    private static readonly BetterList<UIPanel> fading = new BetterList<UIPanel>();

    private static UIPanel Active;

    public static event Action<GameObject> OnHide;

    private static void CreateInstance()
    {
        if (instance == null)
        {
            var go = new GameObject("_FormAnimation");
            instance = go.AddComponent<FormAnimation>();
            DontDestroyOnLoad(go);
        }
    }

    public static void Show(UIPanel form)
    {
        if (Active == form)
        {
            return;
        }

        CreateInstance();

        if (Active != null)
        {
            fading.Add(Active);
        }
        if (form != null)
        {
            // A form that was still fading out is pulled from the queue so Update does not keep
            // lowering it while it becomes active.
            fading.Remove(form);
            form.SetAlphaRecursive(0f, false);
        }
        Active = form;

        if (Active != null)
        {
            Active.gameObject.SetActive(true);
        }
    }

    public static void Close(bool force = false)
    {
        if (Active != null)
        {
            CreateInstance();
            if (force)
            {
                Active.gameObject.SetActive(false);
                if (OnHide != null)
                    OnHide(Active.gameObject);
            }
            else
            {
                fading.Add(Active);
            }
            Active = null;
        }
    }

    protected void Update()
    {
        // Walks the list backward so RemoveAt never shifts an entry that has not been visited yet;
        // null entries are simply dropped.
        var index = fading.size;
        while (index > 0)
        {
            var form = fading[--index];
            if (form != null)
            {
                // At 6 alpha per second, a fully opaque panel reaches zero in about a sixth of a
                // second.
                form.SetAlphaRecursive(Mathf.Clamp01(form.alpha - Time.deltaTime * 6f), false);
                if (form.alpha > 0f)
                    continue;
                form.gameObject.SetActive(false);
                if (OnHide != null)
                    OnHide(form.gameObject);
            }
            fading.RemoveAt(index);
        }

        // Fade-in waits until every outgoing panel has finished, so two forms are never both
        // climbing in alpha.
        if (fading.size == 0 && Active != null && Active.alpha < 1f)
        {
            Active.SetAlphaRecursive(Mathf.Clamp01(Active.alpha + Time.deltaTime * 6f), false);
        }
    }
}
