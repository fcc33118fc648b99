/*
 * Drives a timed banner carousel whose pictures come from the images array. Awake sizes the
 * carousel to the image count and subscribes two handlers. Before each item becomes active, one
 * handler gives it a texture and moves the indicator. When an item is clicked, the other handler
 * opens the window named by text entry 90000 plus its index. OnEnable redraws the indicator and
 * starts a coroutine that swipes the carousel every Gap seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdvertisePanel : MonoBehaviour 
{
    public const string AD_AWP = "AD_AWP";
    public const string AD_FirstRecharge = "AD_FirstRecharge";
    public const string AD_M4A1 = "AD_M4A1";
    public const string AD_GoldenAK = "AD_GoldenAK";
	public const string AD_QBZ95_Camo = "AD_QBZ95_Camo";

    static private readonly Dictionary<string, int> advertises = new Dictionary<string, int>();

    private const int Gap = 5;

    public Texture2D[] images;
    public DynamicListCarousel adverCarousel;
    public StaticIndicator indicator;

    public void Awake()
    {
        adverCarousel.SetItemCount(images.Length);
        adverCarousel.onPreActivate += onPreActiveAdvertise;
        adverCarousel.onItemSelected += onItemSelected;
        adverCarousel.SetActivePosition(0, true);
        advertises[AD_M4A1] = 2007;
        advertises[AD_GoldenAK] = 2001;
		advertises[AD_QBZ95_Camo] = 2005;
    }

    void onItemSelected(GameObject sender)
    {
        // Clicks that arrive while the carousel is still animating are ignored.
        if(!adverCarousel.isTweening)
        {
			// The clamp keeps the text lookup within the image range, so index 7 with 3 images
			// reads entry 90002.
			var index = Mathf.Clamp(adverCarousel.activeIndex, 0, images.Length - 1);
			var windowName = TextPool.GetConcept(90000+index);
			if(string.IsNullOrEmpty(windowName))
				return;
			if(windowName.IndexOf("StoreWindow") == 0)
			{
				StoreWindow stWindow = WindowMgr.GetWindow("StoreWindow") as StoreWindow;
				string[] values = windowName.Split('|');
				// A store entry must have exactly four '|'-separated parts, such as
				// "StoreWindow|a|b|c". If a number fails to parse, the exception is swallowed and
				// the window opens with no selection set.
				if(values.Length == 4)
				{
					try{
						stWindow.SetSelectedState(int.Parse(values[1]),int.Parse(values[2]),int.Parse(values[3]));
					}
					catch(System.Exception){}
				}
				WindowMgr.Show(stWindow,true,false);
			}
			else if(windowName.IndexOf("ActivityForm") == 0)
			{
				string[] values = windowName.Split('|');
				if(values.Length == 2)
				{
					try{
						PackPanel.SelectedGiftId = int.Parse(values[1]);
					}
					catch(System.Exception){}
				}
				WindowMgr.LoadWindow("ActivityForm");
			}
			else
			{
				WindowMgr.LoadWindow(windowName);
			}
        
        }
    }

    void onPreActiveAdvertise(GameObject activeObj, int index)
    {
        var texture = activeObj.GetComponent<UITexture>();
        // The modulo wraps carousel positions onto the images, so index 5 with 3 images shows
        // image 2.
        texture.mainTexture = images[index % images.Length];
        indicator.setCurrentIndicator(index);
    }

    public void OnEnable()
    {
        indicator.Render(images.Length);
        StartCoroutine(PlayAdvertise());
    }

    IEnumerator PlayAdvertise()
    {
        // The flag is checked only after each wait, so the loop stops at the first check after the
        // component is disabled.
        while(enabled)
        {
            yield return new WaitForSeconds(Gap);
            adverCarousel.Swipe(false);
        }
    }
}
