/*
 * Fills the user panel from UserManager.userInfo.pro. The name and level text are set at once.
 * Once a window exists, the rank icon and avatar are loaded through this object's own AssetLoader,
 * and then the experience bar is set. Render reruns on enable and on icon, name and user-info
 * events.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// User info.
/// </summary>
public class UserInfo : MonoBehaviour {

	public UITexture logo ;
	public UILabel userName ;
	public UITexture rank ;
	public UILabel rankLevel;
	
	public UISlider expSlider ;
	AssetLoader loader;
	bool isRendering;
	public void Awake()
	{
		loader = gameObject.AddComponent<AssetLoader>();
		// Crops 3% off each edge of the logo texture.
		logo.uvRect = new Rect( 0.03f, 0.03f, 0.94f, 0.94f );
		
		if( rankLevel == null )
		{
			Transform tmp = transform.FindChild("Rank/Level");
			if( tmp != null )
				rankLevel = tmp.GetComponent<UILabel>();
		}
	}
	
	public System.Collections.IEnumerator Render()
	{
		if( UserManager.userInfo == null || UserManager.userInfo.pro == null )
			yield break;
		
		userName.text = UserManager.userInfo.pro.name ;
		
		if( rankLevel != null )
			rankLevel.text = string.Concat("LV.", UserManager.userInfo.pro.rank);
		
		while( WindowMgr.current == null )
			yield return 0;
		
		// ThreadSyncher.Pause stays true while loading. isRendering records this, so OnDisable can
		// clear the pause if the coroutine is cut off midway.
		isRendering = ThreadSyncher.Pause = true ;
		string rankPath = CsRankMgr.instance.getRankIconPath( UserManager.userInfo.pro.rank) ;
		yield return loader.Load( rankPath, true, true ) ;
		Texture2D texture = AssetLoader.getResource<Texture2D>( rankPath);
		
		rank.mainTexture = texture ;
	
		string logoPath = CsUserLogoMgr.instance.GetIconPath( UserManager.userInfo.pro.iconid) ;
		yield return loader.Load(logoPath, true, true ) ;
		texture = AssetLoader.getResource<Texture2D>( logoPath);
		
		logo.mainTexture = texture ;
		
	
		com.syvanex.data.Rank rankInfo = CsRankMgr.instance.getRank(UserManager.userInfo.pro.rank + 1);
		
		if (null == rankInfo)
		{
			// At the top rank there is no next rank, so the bar is shown full.
			expSlider.sliderValue = expSlider.maxVal = 1f ;
		}
		else
		{
			// The bar starts at 0.15 and fills the remaining 0.85 by exp over the next rank's exp;
			// for example, 400 of 800 gives 0.575.
			expSlider.sliderValue = 0.15f + 0.85f * UserManager.userInfo.pro.exp / rankInfo.exp;
		}	
		isRendering = ThreadSyncher.Pause = false ;
	}

	void SwitchUserIcon(int iconId)
	{
		StartCoroutine(Render());
	}
	void Refresh()
	{
		StartCoroutine( Render() );
	}

	public void OnEnable()
	{
		expSlider.offsetParticle = new Vector3( 0, 0, 0) ;
		UserManager.userIconChanged += this.SwitchUserIcon ;
		UserManager.onUserInfoLoaded += this.Refresh;
		UserManager.UserNameChanged +=Refresh;
		Refresh();
	}

	public void OnDisable()
	{
		UserManager.userIconChanged -= this.SwitchUserIcon ;
		UserManager.onUserInfoLoaded -= this.Refresh;
		UserManager.UserNameChanged -=Refresh;
		loader.Release();
		if( isRendering )
			isRendering = ThreadSyncher.Pause = false ;
	}
}
