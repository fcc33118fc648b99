using System;
using UnityEngine;

/// <summary>
/// Skill button with a cooldown slider. Setup(prev, time) keeps the slider full for prev seconds
/// (the skill still running), then empties it over time seconds; at 0 the skill is ready again.
/// With invert the slider fills instead of emptying, as used for a buff's remaining time.
/// A click reports through TriggerFinished whether the skill was ready.
/// </summary>
public class SkillSlider : MonoBehaviour
{
    public UISlider slider;

    public bool invert;

    /// <summary>
    /// A single listener; true when the click came while the cooldown was over.
    /// </summary>
    public Action<bool> TriggerFinished;

    private float startTime;
    private float holdTime;
    private float coolTime;
    private bool cooling;

    public void Awake()
    {
        if (slider == null)
        {
            slider = GetComponentInChildren<UISlider>();
        }
    }

    public void Setup(int prev, int time)
    {
        startTime = Time.time;
        holdTime = Mathf.Max(prev, 0);
        coolTime = Mathf.Max(time, 0);
        cooling = holdTime + coolTime > 0;
        Draw(cooling ? 1f : 0f);
    }

    public void Update()
    {
        if (!cooling)
        {
            return;
        }

        float elapsed = Time.time - startTime - holdTime;
        if (elapsed < 0)
        {
            Draw(1f);
            return;
        }

        float left = coolTime > 0 ? 1f - elapsed / coolTime : 0f;
        if (left <= 0)
        {
            left = 0;
            cooling = false;
        }
        Draw(left);
    }

    void OnClick()
    {
        if (TriggerFinished != null)
        {
            TriggerFinished(!cooling);
        }
    }

    /// <summary>
    /// left is the share of the wait still to go, from 1 down to 0.
    /// </summary>
    private void Draw(float left)
    {
        slider.sliderValue = invert ? 1f - left : left;
    }
}
