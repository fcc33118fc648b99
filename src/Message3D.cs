/*
 * Shows a pooled 3D text that faces the camera and returns itself to Spawner when done. If the
 * object has an Animation, the clip drives the effect and the lifetime follows the clip's length.
 * If not, Appearing raises the text for 1.5 s. CheckIfAlive repositions the text every frame.
 */
using System.Collections;
using UnityEngine;

public class Message3D : MonoBehaviour
{
    const float time = 1.5f;
    
    public UILabel label;
    Vector3 position;
    Transform cacheTrans;

    public float distance = 10F;
    bool follow = true;
    
    #region Interfaces

    public void Awake()
    {
        cacheTrans = transform;
    }

    protected void OnEnable()
    {
        // Resets distance to 5 on each enable, which overrides the serialized default of 10.
        distance = 5f;
        label.transform.localScale = Vector3.one * 0.15F;
        UpdatePara();
        StartCoroutine(CheckIfAlive());
        if (animation == null)
        {
            StartCoroutine(Appearing());
        }
    }

    public string Content
    {
        set
        {
            label.text = value;
        }
    }

    public Color Color
    {
        set
        {
            label.color = value;
        }
    }

    /// <summary>
    /// flw true keeps the text a fixed distance in front of the camera. false pins it at pos.
    /// </summary>
    public void Set(bool flw, Vector3 pos)
    {
        follow = flw;
        position = pos;
    }

    #endregion

    IEnumerator CheckIfAlive()
    {
        // Lifetime example: without animation the loop runs until 1.5 s have passed. With
        // animation it runs while the clip is playing or until the clip's length has passed.
        float surplus = animation == null ? time : animation.clip.length;
        while (enabled && (animation != null && animation.isPlaying || surplus >= 0))
        {
            yield return 0;
            surplus -= Time.deltaTime;
            UpdatePara();
        }

        Spawner.Destroy(gameObject);
    }

    void UpdatePara()
    {
        if (Camera.main != null)
        {
            Transform transform = Camera.main.transform;
            // The rotation is copied from the camera in both modes, so the text always faces the
            // viewer.
            cacheTrans.rotation = transform.rotation;
            if (follow)
            {
                cacheTrans.position = transform.position + transform.forward * distance;
            }
            else
            {
                cacheTrans.position = position;
            }
        }
    }
    protected virtual IEnumerator Appearing()
    {
        float elapse = 0F;
        Vector3 tmpLocal = cacheTrans.localPosition;
        while (elapse <= time)
        {
            yield return 0;
            elapse += Time.deltaTime;
            // Rises one local unit per second, about 1.5 units over the lifetime.
            tmpLocal.y += Time.deltaTime;
            cacheTrans.localPosition = tmpLocal;
        }
        Spawner.Destroy(gameObject);
    }
}
