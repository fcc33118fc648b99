/*
 * Loops a cross-fade between this object's widgets and the medal widgets, which always show one
 * minus this object's alpha. startTime and alpha are static, so every instance shares one
 * timeline, and enabling any instance restarts it for all.
 */
using UnityEngine;

public class VipAnimation : MonoBehaviour
{
    private const float FadeIn = 1.8f;
    private const float FadeDelay = 5f;
    private const float FadeOut = 1.8f;
    private const float FadeWait = 5f;
    private const float TimeDelay = 6.8f;
    private const float TimeAll = 8.6f;
    /// <summary>
    /// Cycle: fade in over 0 to 1.8 s, hold until 6.8 s, fade out until 8.6 s, then wait until 13.6
    /// s before restarting.
    /// </summary>
    private const float TimePeriod = 13.6f;

    private static float startTime;

    public GameObject medals;
    UIWidget[] widgets;
    UIWidget[] medalwidgets;
    public void Awake()
    {
        widgets = gameObject.GetComponentsInChildren<UIWidget>(true);
        if (medals != null)
        {
            medalwidgets = medals.GetComponentsInChildren<UIWidget>(true);
        }
    }

    public void OnEnable()
    {
        startTime = Time.time;
        Alpha = 0;
    }
    public void OnDisable()
    {
        Alpha = 0;
        if (medals != null)
        {
            medals.SetActive(true);
        }
    }

    public void FixedUpdate()
    {
        var delay = Time.time - startTime;
        //fade in
        if (delay < FadeIn)
        {
            Alpha = delay / FadeIn;
            return;
        }
        //first delay
        if (delay < TimeDelay)
        {
            // Writes full alpha once at the start of the hold instead of every step.
            if (alpha < 1)
                Alpha = 1;
            return;
        }

        if (delay < TimeAll)
        {
            // Example: at 7.7 s, (8.6 - 7.7) / 1.8 gives 0.5.
            Alpha = (TimeAll - delay) / FadeIn;
            return;
        }

        // During the wait, alpha stays at the last value written in the fade-out.
        if (delay < TimePeriod)
            return;
        startTime = Time.time;
    }

    private static float alpha;
    /// <summary>
    /// Setting it also drives the medals inversely, so at 0 the medals are fully shown.
    /// </summary>
    private float Alpha
    {
        set 
        {
            alpha = value;
            if (widgets != null)
            {
                for(int i = 0 , imax = widgets.Length ; i < imax ; ++i )
                {
                    widgets[i].alpha = value;
                }
            }

            var other = 1.0f - value;
            if (medalwidgets != null)
            {
                for (int i = 0, imax = medalwidgets.Length; i < imax; ++i)
                {
                    medalwidgets[i].alpha = other;
                }
            }
        }
    }
}
