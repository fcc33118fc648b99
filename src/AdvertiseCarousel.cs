/*
 * Finishes any appear or disappear animation by sampling its end state, then destroys it.
 */
using UnityEngine;

public class AdvertiseCarousel : DynamicListCarousel
{
	public override void OnDisable()
	{
		if(mAppear != null)
		{
			mAppear.Sample(1f, true);
			NGUITools.Destroy(mAppear);
			mAppear = null;
		}

		if(mDisappear != null)
		{
			mDisappear.Sample(1f, true);
			NGUITools.Destroy(mDisappear);
			mDisappear = null;
		}
	}
}
