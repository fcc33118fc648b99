/*
 * Drives a UISlider energy bar, either setting the value directly or animating toward it in a
 * coroutine. SetPower is ignored until Start has run. Mode 0 waits four seconds and then moves at
 * 0.25 per second; mode 1 starts at once at 2 per second. A counter lets a newer animation end an
 * older one, and disabling stops all of them. Twinqle toggles a colour tween on the foreground and
 * resets its colour to white when turned off.
 */
using System.Collections;
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
    private UISlider mSlider;
    private TweenColor mTweenColor;
    public UISprite background;
    public UISprite foreground;
    
	[HideInInspector]
    public float energyValue;
    private bool mStarted;
	private int applyIndex;

    public void Awake()
    {
        mSlider = gameObject.GetComponent<UISlider>();
        
        mTweenColor = foreground.GetComponent<TweenColor>();
        
        background = background.GetComponent<UISprite>();
        
        mTweenColor.enabled = false;
    }
    
    public void Start()
    {
        mStarted = true;
        // The starting value goes through mode 1, so an active bar slides to empty rather than
        // snapping. Any mode other than 0 or 1 does nothing unless the bar is inactive or forced.
        UpdateDisplay(0, 1, false);
    }
	
	public void OnDisable()
	{
		StopAllCoroutines();
	}

    void UpdateDisplay(float value, int mode, bool force)
    {
        // Coroutines cannot run on an inactive object, so in that case the value is set directly.
        if (!gameObject.activeInHierarchy || force)
        {
            mSlider.sliderValue = value;
        }
        else
        {
            if(mode == 0)
            {
                StartCoroutine(applyChange(value, 4, 0.25f));
            }
            else if(mode == 1)
            {
                StartCoroutine(applyChange(value, 0, 2f));
            }
        }
    }

	IEnumerator applyChange(float value, float delay, float step)
	{
		int tmpIndex = ++applyIndex;
		if (delay > 0)
		{
		    yield return new WaitForSeconds(delay);
		}

		float changed = value - mSlider.sliderValue;
		// Duration at the given rate: going from 0.2 to 0.7 at 0.25 per second takes 2 s. The loop
		// steps once per frame, and the final assignment removes any overshoot.
		float duration = Mathf.Abs(changed) / step;
		float surplus = duration;
		while (tmpIndex == applyIndex && surplus >= 0)
		{
		    yield return 0;
		    surplus -= Time.deltaTime;
		    if (changed > 0)
		    {
		        mSlider.sliderValue += step * Time.deltaTime;
		    }
		    else
		    {
		        mSlider.sliderValue -= step * Time.deltaTime;
		    }
		}
		// Only the newest animation writes the target, so a superseded one leaves the slider to
		// its successor.
		if (tmpIndex == applyIndex)
		{
			mSlider.sliderValue = value;
		}
	}

    public void SetPower(float value, int mode, bool force)
    {
        if (mStarted)
        {
            UpdateDisplay(value, mode, force);
        }
    }
    
    public void Twinqle(bool twinqla)
    {
        if (twinqla)
        {
            mTweenColor.enabled = true;
        }
        else
        {
            mTweenColor.enabled = false;
            mTweenColor.getWidget().color = Color.white;
        }
    }
}
