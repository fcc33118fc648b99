/*
 * Shows the in-battle scoreboard. Each time it is enabled it chooses a standard or personal layout
 * and the PvP or PvE score list. The chosen ScorePersonMgr renders one frame later in a coroutine
 * using a shared AssetLoader, and renders again whenever a player dies or is born while the panel
 * is active. The voice, minimap and rotation-lerp buttons flip GameOptions flags, and each shows
 * pressed when its option is off. The loader's assets are released on disable and on destroy.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using client;
using client.data;

public class ScorePanel : MonoBehaviour 
{
	public GameObject standardPanel;
	public GameObject personalPanel;
	public UILabel standardTitle;
	public UILabel personalTitle;
	public UIButton quitButton;
	public ScorePersonMgr scorePersonMgr;
    public UIButton vote;
	public UIImageButton voice;
	public GameObject infoBar;
	public GameObject pveinfoBar;
	public ScorePersonMgr scorePVEMgr;

	/// <summary>
	/// Created in Awake and shared by every render; released each time the panel is disabled.
	/// </summary>
	private AssetLoader loader;
	private GameObject curBar;
	/// <summary>
	/// The list chosen in OnEnable and used by Render and OnVote, so it is null until the first
	/// enable.
	/// </summary>
	private ScorePersonMgr curScoreMgr;

	public UIImageButton miniMapSwitch;
	/// <summary>
	/// Internal, so Unity doesn't serialize it; Awake looks up the LerpRotSwitch child and skips
	/// all its wiring when that child is absent.
	/// </summary>
	internal UIImageButton lerpRotationSwitch;
	private bool isNoCup = true;

	public void Awake()
	{
		if (miniMapSwitch == null)
		{
			miniMapSwitch = transform.Find("MinimapSwitch").GetComponent<UIImageButton>();
		}
		if (lerpRotationSwitch == null)
		{
			Transform switchButtonTrans = transform.Find("LerpRotSwitch");
			if (switchButtonTrans != null)
			{
				lerpRotationSwitch = switchButtonTrans.GetComponent<UIImageButton>();
			}
		}
		EventManager.AddListener(BattleEvent.Player_Dead, OnPlayerDataChanged);
		EventManager.AddListener(BattleEvent.Player_Born, OnPlayerDataChanged);
		loader = gameObject.AddComponent<AssetLoader>();
		UIEventListener.Get(vote.gameObject).onClick += OnVote;
		UIEventListener.Get(voice.gameObject).onClick += OnVoice;
		UIEventListener.Get(miniMapSwitch.gameObject).onClick += OnMinimapSwitch;
		// Pressed means off: each toggle's pressed state is the inverse of its GameOptions flag.
		voice.isPressed = !GameOptions.VoiceOn;
		miniMapSwitch.isPressed = !GameOptions.MiniMapOn;
		// In cup battles quit and vote stay hidden for the panel's lifetime. OnEnable re-checks
		// vote with further conditions but still requires isNoCup.
		isNoCup = !(BattleManager.Type == BattleType.CCup);
		quitButton.gameObject.SetActive(isNoCup);
        vote.gameObject.SetActive(isNoCup);
		if (lerpRotationSwitch != null)
		{
			UIEventListener.Get(lerpRotationSwitch.gameObject).onClick += OnLerpSwitch;
			lerpRotationSwitch.isPressed = !GameOptions.LerpRotationSwitchOn;
		}
	}
	
	public void OnDestroy()
	{
		EventManager.RemoveListener(BattleEvent.Player_Dead, OnPlayerDataChanged);
		EventManager.RemoveListener(BattleEvent.Player_Born, OnPlayerDataChanged);
		loader.Release();
	}
	
	public void OnEnable()
	{
		// Single modes use the personal layout, all others the standard one. Both titles get the
		// mode name, so whichever is shown is correct.
		bool m = Judger.IsSingle(DataPool.GameMode);		
		standardPanel.SetActive(!m);
		personalPanel.SetActive(m);
		personalTitle.text = standardTitle.text = DataPool.ModeName;
        // Voting is offered only online, outside cup battles, and when none of IsMatch,
        // IsBiochemMode, IsPvEMode or IsHideSeek holds.
        vote.gameObject.SetActive(isNoCup && Status.online && !DataPool.IsMatch && !DataPool.IsBiochemMode && !DataPool.IsPvEMode && !DataPool.IsHideSeek);
		voice.gameObject.SetActive(false);
		
		if (DataPool.IsPvEMode)
		{
			infoBar.SetActive(false);
			scorePersonMgr.gameObject.SetActive (false);
			pveinfoBar.SetActive (true);
			scorePVEMgr.gameObject.SetActive (true);
			
			curScoreMgr = scorePVEMgr;
		}
		else
		{
			infoBar.SetActive(true);
			scorePersonMgr.gameObject.SetActive (true);
			pveinfoBar.SetActive(false);
			scorePVEMgr.gameObject.SetActive (false);
			curScoreMgr = scorePersonMgr;
		}

		StartCoroutine(Render());
	}
	
	public void OnDisable()
	{
		loader.Release();
	}
	
	/// <summary>
	/// Yields one frame, so rendering runs after OnEnable has switched the panels. The final
	/// half-second wait only delays the coroutine's end; nothing follows it.
	/// </summary>
	private IEnumerator Render()
	{
		yield return 0;
		
		curScoreMgr.Render(loader);
		yield return new WaitForSeconds(0.5f);
	}
	
	/// <summary>
	/// The listener stays registered while hidden; this check keeps it from starting a coroutine on
	/// an inactive object, which Unity rejects.
	/// </summary>
	private void OnPlayerDataChanged(GameEvent e)
	{
		if (enabled && gameObject.activeInHierarchy)
		{
			StartCoroutine(Render());
		}
	}

	private void OnVote(GameObject go)
	{
		if(curScoreMgr!=null)
		{
			curScoreMgr.EnableVote();
		}
	}

	private void OnVoice(GameObject go)
	{
		// Sets pressed to the old flag value, which equals the inverse of the new one, matching
		// the pressed-means-off rule from Awake.
		voice.isPressed = GameOptions.VoiceOn;
		GameOptions.VoiceOn = !GameOptions.VoiceOn;	
	}

	private void OnMinimapSwitch(GameObject go)
	{
		miniMapSwitch.isPressed = GameOptions.MiniMapOn;
		GameOptions.MiniMapOn = !GameOptions.MiniMapOn;	
	}

	private void OnLerpSwitch(GameObject go)
	{
		lerpRotationSwitch.isPressed = GameOptions.LerpRotationSwitchOn;
		GameOptions.LerpRotationSwitchOn = !GameOptions.LerpRotationSwitchOn;
	}
}
