/*
 * Singleton facade over the battle HUD's banners, overlays and effects. Most calls route through
 * ShowObject, which activates the requested banner and deactivates every other one it manages, so
 * only one result or round message shows at a time; Hide passes null to clear them all. Blood,
 * armor, blind and invincible overlays are toggled separately and are left alone by ShowObject,
 * while the PvE result calls hide the banners first and then play their effect.
 */
using UnityEngine;
using System.Globalization;

public class BattlePanel : MonoBehaviour {
	public static BattlePanel Instance {
		get;
		private set;
	}
	
	public GameObject gameStart;
	public GameObject gameWin;
	public GameObject gameLose;
	public GameObject gameDraw;
	public GameObject gameOver;
	
	public GameObject roundWin;
	public GameObject roundLose;
	public GameObject roundDraw;
	
	public GameObject humanWin;
	public GameObject zombieWin;
	
	public TextureFader blood;
	public TextureFader armor;
	public LabelTimer labelTimer;
	public GameBlind blind;
	public InvincibleProgress invincible;
	
	public GameObject roundClear;
	public UILabel clearNum;
	public UILabel clearReward;
	
	public GameObject roundStart;
	private SheetController _startController;
	/// <summary>
	/// Looked up from the P_Round child of roundStart on first access and cached after that.
	/// </summary>
	public SheetController startEffect {
		get {
			if(_startController == null) {
				_startController = roundStart.transform.FindChild("P_Round").GetComponent<SheetController>();
			}
			
			return _startController;
		}
	}
	public EffectController pveWin;
	public EffectController pveLose;
	public EffectController pveEnd;

	public GameObject win_seeker;
	public GameObject win_hider;

	public SeekerWaiting seek_waiting;

	
	public void Awake() {
		Instance = this;
	}
	
	public void OnDestroy() {
		Instance = null;
	}
	
	public void Hide() {
		ShowObject(null);
	}
	
	public void GameStart() {
		ShowObject(gameStart);
	}
	
	public void GameWin() {
		ShowObject(gameWin);
	}
	
	public void GameLose() {
		ShowObject(gameLose);
	}
	
	public void GameDraw() {
		ShowObject(gameDraw);
	}
	
	public void GameEnd() {
		ShowObject(gameOver);
	}
	
	public void RoundWin() {
		ShowObject(roundWin);
	}
	
	public void RoundLose() {
		ShowObject(roundLose);
	}
	
	public void RoundDraw() {
		ShowObject(roundDraw);
	}
	
	public void HumanWin() {
		ShowObject(humanWin);
	}
	
	public void ZombieWin() {
		ShowObject(zombieWin);
	}

	public void PVE_Win() {
		Hide();
		pveWin.Play(true,0,1,0);
	}

	public void PVE_Lose() {
		Hide();
		pveLose.Play(true,0,1,0);
	}

	public void PVE_End() {
		Hide();
		pveEnd.Play(true,0,1,0);
	}

	public void WinSeeker() {
		ShowObject(win_seeker);
	}

	public void WinHider() {
		ShowObject(win_hider);
	}

	public void Blood() {
		blood.Play();
	}
	
	public void Armor() {
		armor.Play();
	}
	
	/// <summary>
	/// A positive time starts the blind; zero or less stops it. Startup must come before activation
	/// because enabling the object starts its fade from the stored values.
	/// </summary>
	public void Blind(float time, float intensity = 0) {
		if (time > 0) {
			blind.Startup(time, intensity);
			blind.gameObject.SetActive(true);
		}
		else {
			blind.Stop();
		}
	}
	
	public void Countdown(int time) {
		// Hide-and-seek mode shows the seeker waiting panel instead of the label timer.
		if (client.DataPool.IsHideSeek) {			
			seek_waiting.Show(time);
		} else {
			// Toggling the object off and on makes Unity call its enable callbacks again with the
			// new time, even if it was already showing.
			labelTimer.gameObject.SetActive(false);
			labelTimer.time = time;
			labelTimer.gameObject.SetActive(true);
		}

	}
	
	public void Invincible(int time) {
		// Ignored while the progress is already showing, so a second call does not restart it.
		if (!invincible.gameObject.activeSelf) {
			invincible.Show(time);
			invincible.gameObject.SetActive(true);
		}
	}
	
	public void RoundClear(int num, int rewards = 0) {
		// A clear count of zero or less shows nothing; TextPool text 807 is formatted with the
		// reward.
		if (num > 0) {
			clearNum.text = num.ToString(CultureInfo.InvariantCulture);
			clearReward.text = TextPool.Get(807, rewards);
			ShowObject(roundClear);
		}
	}
	
	public void RoundStart(int num) {
		ShowObject(roundStart);
		startEffect.Play(num, true, 5f, 1f, 0f);
	}
	
	private void ShowObject(GameObject go) {
		gameStart.SetActive(go == gameStart);
		gameWin.SetActive(go == gameWin);
		gameLose.SetActive(go == gameLose);
		gameDraw.SetActive(go == gameDraw);
		gameOver.SetActive(go == gameOver);
		
		roundWin.SetActive(go == roundWin);
		roundLose.SetActive(go == roundLose);
		roundDraw.SetActive(go == roundDraw);
		
		humanWin.SetActive(go == humanWin);
		zombieWin.SetActive(go == zombieWin);
		
		// labelTimer, roundStart and seek_waiting are in this list too, so any banner call also
		// hides the countdown displays.
		labelTimer.gameObject.SetActive(go == labelTimer.gameObject);
		roundClear.SetActive(go == roundClear);
		roundStart.SetActive(go == roundStart);

		win_seeker.gameObject.SetActive(go == win_seeker.gameObject);
		win_hider.gameObject.SetActive(go == win_hider.gameObject);

		seek_waiting.gameObject.SetActive(go == seek_waiting.gameObject);
	}
}
