/*
 * Runs the loading screen between scenes. Start shows one of two things: a rotating background
 * picture, or the VS animation with a delay and no progress bar. The VS animation is used for a
 * level other than MainUI while CoffeeSportMgr.Cup is set. Start then releases the UI managers and
 * starts one of two loading coroutines. Both coroutines free unused assets, load fightPreload once
 * per process, hand the scene to LevelLoader and mirror its progress on the slider. Update fills
 * the slider slowly up to maxLoadingProgress, which the coroutines raise stage by stage, and
 * OnDestroy undoes the ThreadSyncher pause that Start sets.
 */
using System.Collections;

using UnityEngine;
using Commons;
using System;

public class GameLoading : MonoBehaviour
{
	public UITexture texture;
	public Texture2D[] images;
	public UISlider slider;
	public UILabel tips;
	/// <summary>
	/// This flag is static, so the fight preload runs only on the first loading screen of the
	/// process; later screens skip to roles or the scene.
	/// </summary>
	static bool isFightPreloadLoaded = false;
	public readonly int[] audioids = new int[]{ 62, 63, 64 };
	public GameVSAnimation vs;

	static private int curImageIdx = 0;
	protected bool show_prog = true;
	/// <summary>
	/// Update may fill the slider up to this value; the coroutines raise it per stage to 0.5, then
	/// 0.8, then 1.0.
	/// </summary>
	protected float maxLoadingProgress;
	protected float defaultSpeed = 0.1f;
	
	public void Start()
	{
		show_prog = true;
		
		// SyncLevel must be set before this scene starts; a null value throws at Equals below.
		string level = Commons.GlobalLevel.SyncLevel;
		float delay = 0.0f;
		
		// VS mode applies to any level other than MainUI while a cup is set: it hides the picture
		// and the bar and holds loading for 3.5 s.
		if (!level.Equals("MainUI") && CoffeeSportMgr.Cup != null)
		{
			delay = 3.5f;
			show_prog = false;
			
			if (texture != null) 
				texture.mainTexture = null;
			
			if (vs != null)
				vs.gameObject.SetActive(true);
		}
		else if (texture != null)
		{
			// Steps through the images across visits: with 3 images and a stored index of 2,
			// images[2] is shown and 0 is saved for next time. A stored index past the end
			// restarts at 0, and images needs at least one entry here.
			curImageIdx = GameOptions.LoadingPicIndex;
			
			if (curImageIdx >= images.Length)
				curImageIdx = 0;
			
			texture.mainTexture = images[curImageIdx++];
			
			if (curImageIdx >= images.Length)
				curImageIdx = 0;
			
			GameOptions.LoadingPicIndex = curImageIdx;
		}
		
		if (ThirdPartyDelegate.Instance != null)
			ThirdPartyDelegate.Instance.OnLeaveMainUI();
		// The pause stays on for the whole loading screen; OnDestroy sets it back to false.
		ThreadSyncher.Pause = true;
		
		if (slider != null)
		    slider.sliderValue = 0;
		
		ModalMgr.Release();
		DialogMgr.Release();
		WindowMgr.Release();
		
		// Only one coroutine runs; MainUI takes its own path, without the VS delay or role
		// loading.
		if (level.Equals("MainUI"))
			StartCoroutine(LoadMainUI());
		else
			StartCoroutine(LoadLevel(level, delay));
		
		GameObject obj = AssetLoader.getResource<GameObject>("MYH");
		UIFont font = obj.GetComponent<UIFont>();
		font.dynamicFont.characterInfo = null;
		
		IDK.checkHacks();
		DeadAnimation.Warmup();
		ABullet.Warmup();
	}

	public void Update()
	{
		if (slider == null || slider.sliderValue >= maxLoadingProgress)
			return;

		// Adds a fixed step per frame whatever the frame time is: with fixedDeltaTime 0.02 and
		// speed 0.1 that is 0.002 a frame, so reaching the 0.5 cap takes 250 frames. The last step
		// may pass the cap slightly.
		slider.sliderValue += Time.fixedDeltaTime * defaultSpeed;		
	}
	
	/// <summary>
	/// Loads a battle level in stages; each finished stage snaps the slider to that stage's cap
	/// before the cap is raised.
	/// </summary>
	public IEnumerator LoadLevel(string level, float delay = 0.0f)
	{		
		GlobalConfigs.LeaveMainUI();
		
		if (show_prog)
		{
			if (tips != null)
				tips.text = GameData.instance.GetTip();			
		}
		else
		{
			if (tips != null)
				tips.gameObject.SetActive(false);	
			
			if (slider != null)
		    	slider.gameObject.SetActive(false);
		}
		
		// Lets one frame pass before the unload and garbage collection.
		yield return 0;
		yield return Resources.UnloadUnusedAssets();
		GC.Collect();
		
		AudioTools.PlayAudio(audioids[UnityEngine.Random.Range(0, audioids.Length)], false, false);
		// In VS mode this holds loading back for 3.5 s while the VS animation shows.
		if (delay > 0)
			yield return new WaitForSeconds(delay);
		
		// A fresh AssetLoader is added to this object on every loading screen.
		AssetLoader loader = gameObject.AddComponent<AssetLoader>();

		if (!isFightPreloadLoaded)
		{
			isFightPreloadLoaded = true;
			maxLoadingProgress = 0.5f;
			yield return StartCoroutine(loader.PreLoad("fightPreload", false));
			loader.KeepResource("fightPreload");
		}
		
		// Snaps the bar to the stage cap in case Update has not reached it; on later visits this
		// is 0, since the preload is skipped.
		if (slider != null)
			slider.sliderValue = maxLoadingProgress;
		
		maxLoadingProgress = 0.8f;
		// Roles 101 and 201 are loaded and kept before the scene itself starts loading.
		com.syvanex.data.Role role1 = CsRoleMgr.instance.roles[101];
		yield return StartCoroutine(loader.LoadRole(false, role1));
		com.syvanex.data.Role role2 = CsRoleMgr.instance.roles[201];
		yield return StartCoroutine(loader.LoadRole(false, role2));
		loader.KeepRole(false, role1);
		loader.KeepRole(false, role2);
		
		if (slider != null)
			slider.sliderValue = maxLoadingProgress;
		
		LevelLoader.Instance.LoadLevel(Commons.GlobalLevel.SyncLevel);
		
		float lastTipUpdateTime = Time.time;
		maxLoadingProgress = 1.00f;
		// Nothing inside the loop changes maxLoadingProgress, so it polls every frame until the
		// coroutine stops with its object. It does not run at all when show_prog is false.
		while (slider != null && show_prog && maxLoadingProgress <= 1.00f)
		{
			yield return 0;			
			// Maps scene progress into the last 20% of the bar: a level progress of 0.5 gives 0.8
			// + 0.1 = 0.9. The bar only ever moves forward.
			float progress = LevelLoader.Instance.progress * 0.2f + 0.8f;
			if (progress > slider.sliderValue)
				slider.sliderValue = progress;
			
			// Tips change at most once every 5 seconds.
			if (tips != null && Time.time - lastTipUpdateTime > 5.0f)
			{
				lastTipUpdateTime = Time.time;
				tips.text = GameData.instance.GetTip();
			}
		}
	}

	/// <summary>
	/// Main UI path: scene progress fills the whole bar directly, and the loop ends once the slider
	/// reaches 1.
	/// </summary>
	public IEnumerator LoadMainUI()
	{
		GlobalConfigs.EnterMainUI();
		
		if (tips != null)
			tips.text = GameData.instance.GetTip();
		
		yield return 0;
		yield return Resources.UnloadUnusedAssets();
		GC.Collect();
		
		AssetLoader loader = gameObject.AddComponent<AssetLoader>();

		if (!isFightPreloadLoaded)
		{
			isFightPreloadLoaded = true;
			maxLoadingProgress = 0.5f;
			yield return StartCoroutine(loader.PreLoad("fightPreload", false));
			loader.KeepResource("fightPreload");
		}

		LevelLoader.Instance.LoadLevel("MainUI");
		
		float lastTipUpdateTime = Time.time;
		maxLoadingProgress = 1.00f;
		while (slider != null && slider.sliderValue < 1.00f)
		{
			yield return 0;
			
			float progress = LevelLoader.Instance.progress;
			if (progress > slider.sliderValue)
				slider.sliderValue = progress;
			
			if (tips != null && Time.time - lastTipUpdateTime > 5.0f)
			{
				lastTipUpdateTime = Time.time;
				tips.text = GameData.instance.GetTip();
			}
		}
	}
	
	/// <summary>
	/// Undoes the pause set in Start and frees the draw calls, unused assets and audio left by the
	/// loading screen.
	/// </summary>
	public void OnDestroy()
	{		
		ThreadSyncher.Pause = false;
		
		UIDrawCall.Clear();
		Resources.UnloadUnusedAssets();
		AudioTools.Release();
		
		GC.Collect();
	}
}
