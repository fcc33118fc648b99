/*
 * Moves a spawned label upward at 64 units per second for 2.5 s, then returns it to the spawner.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 消息
/// </summary>
public class PublicNoticeMsg : MonoBehaviour
{
    private const float duration = 2.5f;
    private const float speed = 64;

    private UILabel label;
    private bool rising = false;

    public void Awake()
    {
        label = GetComponent<UILabel>();
    }

    public void Rise(string message)
    {
        // Calls made while it is already rising are ignored, so the message keeps its first text.
        if (!rising)
        {
            rising = true;
            label.text = message;
            StartCoroutine(Rising());
        }
    }

    IEnumerator Rising()
    {
        Vector3 local = transform.localPosition;
        float time = 0;
        while (time <= duration)
        {
            yield return 0;
            time += Time.deltaTime;
            // y is set from elapsed time rather than added, so the rise starts at y 0 whatever the
            // start height; after 2.5 s, y is about 160.
            local.y = speed * time;
            transform.localPosition = local;
        }
        rising = false;
        Spawner.Destroy(gameObject);
    }
}
