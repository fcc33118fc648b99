/*
 * Liveness reward panel. Refresh turns on one owned marker per liveness level reached and fills
 * the progress bar against 200. It enables the prize button, with a highlight effect, when the
 * next level's reward demand is met. It refreshes on enable and on each
 * ActivityManager.LiveChanged event, a level change also spawns an effect, and disabling destroys
 * both effects.
 */
using UnityEngine;
using com.syvanex.data;

public class TaskWindow : MonoBehaviour 
{
	public GameObject[] owned;
	public UIButton getPrize;
	public UISlider liveProgress;
	public UILabel promptLabel;

	public GameObject effectMet;
	public GameObject effectGot;

	private GameObject metObj;
	private GameObject gotObj;
	
	public void Awake()
	{
		UIEventListener.Get(getPrize.gameObject).onClick += OnGetPrice;
	}
	
	public void OnEnable()
	{
		Refresh();
		ActivityManager.LiveChanged += OnLiveChanged;
	}

	public void OnDisable()
	{
        ActivityManager.LiveChanged -= OnLiveChanged;
		DisposeObj(ref metObj);
		DisposeObj(ref gotObj);
	}

	private void OnLiveChanged(bool levelChanged)
	{
		Refresh();
		if(levelChanged)
		{
			// The previous effect is removed first so only one gotObj exists.
			DisposeObj(ref gotObj);
			gotObj = (GameObject)Instantiate(effectGot,transform.position,transform.rotation);
			gotObj.transform.parent = transform;
			gotObj.transform.localPosition = Vector3.back;
		}
		else
		{
			DisposeObj(ref gotObj);
		}
	}

	private void Refresh()
	{
		int i = 0;
		// Needs mylivelevel no greater than owned.Length; e.g. level 2 with 5 markers shows 0 and
		// 1 and hides 2 to 4.
		for(;i<ActivityManager.mylivelevel; i++)
		{
			owned[i].SetActive(true);
		}

		while(i<owned.Length)
		{
			owned[i++].SetActive(false);
		}

		// check prize
		if(ActivityManager.mylivelevel >= 4)
		{
			// At level 4 or above the bar is full, the button is off and the met effect is
			// removed.
			liveProgress.sliderValue = 1;
			getPrize.isEnabled = false;
			promptLabel.text = TextPool.Get(192,200);
			DisposeObj(ref metObj);
		}
		else
		{
			// Reads the reward for the next level, e.g. reward 2 at level 1, whose liveDemand
			// decides whether the prize button is enabled.
			LiveReward  reward = GameData.instance.GetLiveReward(ActivityManager.mylivelevel + 1);
			liveProgress.sliderValue = ActivityManager.myliveness / 200f;
            promptLabel.text = TextPool.Get(192, ActivityManager.myliveness);
			bool met = reward.liveDemand <= ActivityManager.myliveness;
			getPrize.isEnabled = met;
			if(met)
			{
                // The effect is kept while the demand stays met, so repeated refreshes don't spawn
                // duplicates.
                if (metObj == null)
                {
                    metObj = (GameObject)Instantiate(effectMet, getPrize.transform.position, getPrize.transform.rotation);
                    metObj.transform.parent = getPrize.transform;
                    metObj.transform.localPosition = Vector3.back + Vector3.down * 8;
                }
			}
			else
			{
				DisposeObj(ref metObj);
			}
		}
	}

	private static void DisposeObj(ref GameObject obj)
	{
		if(obj != null)
		{
			Destroy(obj);
			// Clearing through ref lets callers test the field against null at once, since Unity's
			// Destroy takes effect later in the frame.
			obj = null;
		}
	}

	private void OnGetPrice(GameObject go)
	{
		ActivityManager.GoGetLivenessReward();
	}
}
