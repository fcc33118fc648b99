using System.Collections;
using UnityEngine;

/// <summary>
/// Makes its widgets flash: Begin fades them out and back in times times, each fade lasting gap
/// seconds. A Begin while flashing is ignored, so repeated calls keep one steady rhythm.
/// </summary>
public class GlitterControl : MonoBehaviour
{
    public float gap = 0.3f;
    public int times = 2;

    private bool glittering;

    public void Begin()
    {
        if (glittering || !gameObject.activeInHierarchy)
        {
            return;
        }

        StartCoroutine(Glitter());
    }

    public void OnDisable()
    {
        // Disabling stops the coroutine, so the widgets are put back to fully shown.
        if (glittering)
        {
            glittering = false;
            TweenAlpha.Begin(gameObject, 0f, 1f, 1f);
        }
    }

    private IEnumerator Glitter()
    {
        glittering = true;
        for (int i = 0; i < times; i++)
        {
            TweenAlpha.Begin(gameObject, gap, 1f, 0f);
            yield return new WaitForSeconds(gap);
            TweenAlpha.Begin(gameObject, gap, 0f, 1f);
            yield return new WaitForSeconds(gap);
        }
        glittering = false;
    }
}
