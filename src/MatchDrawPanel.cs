/*
 * Bracket panel with three tabs, Team, Eight and Final, each a button paired with a content
 * object. OnShow uses MatchManager.HasPan to choose between the preseason and against-plan views,
 * and once started it picks a tab from MatchManager.CurStatus. Render switches tabs by first
 * undoing the previous selection with ClearSelected. A TweenTransform on tweenPanel slides a
 * filter panel that filterControl toggles.
 */
using UnityEngine;

public class MatchDrawPanel : MonoBehaviour
{
	public GameObject preseason;
	public GameObject againstPlan;
	public UILabel ruleDesc;
	public UILabel againstTime;
	public UILabel gameTime;
	public UILabel rewards;
	public UIImageButton btnTeam;
	public UIImageButton btnEight;
	public UIImageButton btnFinal;
	public GameObject tabTeam;
	public GameObject tabEight;
	public GameObject tabFinal;
	public GameObject filterControl;
	public TweenTransform tweenPanel;
	public GameObject eightUp;
	public GameObject eightDown;
	public UITexture bgTexture;

	public enum PanelType {
		Team = 0,
		Eight,
		Final,
	}
	PanelType panelType;
	UIImageButton selected;
	GameObject curPanel;

	protected void Awake() {
		btnTeam.openSelect = btnEight.openSelect = btnFinal.openSelect = true;
		// onPress fires on both press and release, so each handler acts only when press is true.
		UIEventListener.Get(btnTeam.gameObject).onPress += OnTeam;
		UIEventListener.Get(btnEight.gameObject).onPress += OnEight;
		UIEventListener.Get(btnFinal.gameObject).onPress += OnFinal;
		UIEventListener.Get(filterControl).onClick += OnFilterControl;
	}

	public void OnShow() {
		var started = MatchManager.HasPan;
		preseason.SetActive(!started);
		againstPlan.SetActive(started);
		if (started) {
			// Status 8 or 16 selects Team, 1 selects Final, and 2 or 4 selects Eight. Any other
			// value keeps the previous panelType, which is Team on the first show.
			switch (MatchManager.CurStatus) {
			case 8:
			case 16:
				panelType = PanelType.Team;
				break;
			case 1:
				panelType = PanelType.Final;
				break;
			case 2:
			case 4:
				panelType = PanelType.Eight;
				break;
			}
			Render(panelType);
		} else {
			gameTime.text = TextPool.Get(767);
		}
	}

	/// <summary>
	/// Disabling drops the selection and hides the active tab, so the next show starts from a clean
	/// state.
	/// </summary>
	protected void OnDisable() {
		ClearSelected();
	}

	void OnTeam(GameObject go, bool press) {
		if (press) Render(PanelType.Team);
	}

	void OnEight(GameObject go, bool press) {
		if (press) Render(PanelType.Eight);
	}

	void OnFinal(GameObject go, bool press) {
		if (press) Render(PanelType.Final);
	}

	void OnFilterControl(GameObject go) {
		// The direction flips on each toggle: after a forward play the tween plays in reverse, and
		// the other way round.
		TweenPlay(!tweenPanel.isForward);
	}

	void TweenPlay(bool forward) {
		// Requests are ignored while a tween is running, so repeated clicks cannot stack
		// onFinished handlers.
		if (tweenPanel.enabled) return;
		tweenPanel.onFinished += OnFinished;
		tweenPanel.Play(forward);
	}

	/// <summary>
	/// The handler removes itself, so each Play leaves no handler behind.
	/// </summary>
	void OnFinished(UITweener tweener) {
		tweener.onFinished -= OnFinished;
	}

	void ClearSelected() {
		if (selected != null) {
			selected.isSelected = selected.isPressed = false;
			selected = null;
		}
		if (curPanel != null) {
			curPanel.gameObject.SetActive(false);
			curPanel = null;
		}
	}

	void Render(PanelType type) {
		ClearSelected();
		panelType = type;
		switch (type) {
		case PanelType.Team:
			selected = btnTeam;
			curPanel = tabTeam;
			break;
		case PanelType.Eight:
			selected = btnEight;
			curPanel = tabEight;
			break;
		case PanelType.Final:
			selected = btnFinal;
			curPanel = tabFinal;
			break;
		}
		// selected and curPanel are set only by the three cases above, so type must be one of the
		// enum values.
		selected.isSelected = selected.isPressed = true;
		curPanel.SetActive(true);
		// Switching tabs plays tweenPanel in reverse.
		TweenPlay(false);
	}
}
