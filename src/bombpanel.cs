/*
 * Holds the bomb mode's touch buttons and progress bars. BombPanel forwards press and release of
 * the plant, defuse and supply buttons to GameUIFacade callbacks when they are set, and exposes
 * show and hide calls. BombProgress fills a slider and percentage label over a given time. Hide
 * clears everything including the carried-bomb icon, while HideOnAddingCancel leaves that icon as
 * it is.
 */
using UnityEngine;
using System.Collections;

public class BombPanel : MonoBehaviour {
	public static BombPanel Instance {
		get;
		private set;
	}
	
	public GameObject btnMine;
	public GameObject btnDemine;
	public BombProgress mineProgress;
	public BombProgress deMineProgress;

	public GameObject portable;

	public GameObject btnSupply;
	public BombProgress supplyProgress;
	
	public void Awake() {
		Instance = this;
		
		UIEventListener.Get(btnMine).onPress += OnMine;
		UIEventListener.Get(btnDemine).onPress += OnDemine;
		
		UIEventListener.Get(btnSupply).onPress += OnSupply;
	}

	/// <summary>
	/// Restores the carried-bomb icon when the panel starts after the bomb was already picked up.
	/// </summary>
	public void Start() {
		if (Status.BombPicked) {
			ShowPortable(true);
		}
	}

	private void OnMine(GameObject go, bool pressed) {
		if (GameUIFacade.onMined != null) {
			GameUIFacade.onMined(pressed);
		}
	}
	
	private void OnDemine(GameObject go, bool pressed) {
		if (GameUIFacade.onDemining != null) {
			GameUIFacade.onDemining(pressed);
		}
	}

	private void OnSupply(GameObject go, bool pressed) {
		if (GameUIFacade.onSupplying != null) {
			GameUIFacade.onSupplying(pressed);
		}
	}
	
	public void Hide() {
		ShowMine(false);
		ShowDemine(false);
		ShowMineProgress(false);
		ShowDeMineProgress(false);
		ShowPortable(false);

		ShowSupply(false);
		ShowSupplyProgress(false);
	}

	public void HideOnAddingCancel() {
		ShowMine(false);
		ShowDemine(false);
		ShowMineProgress(false);
		ShowDeMineProgress(false);

		ShowSupply(false);
		ShowSupplyProgress(false);
	}
	
	public bool mineReady {
		// Readiness means active in the hierarchy, so a hidden parent also makes it false.
		get { return btnMine.activeInHierarchy; }
	}
	
	public bool demineReady {
		get { return btnDemine.activeInHierarchy; }
	}
	
	public void ShowMine(bool visible) {
		NGUITools.SetActive(btnMine, visible);
	}
	
	public void ShowDemine(bool visible) {
		NGUITools.SetActive(btnDemine, visible);
	}

	public void ShowMineProgress(bool visible, int time = 0) {
		NGUITools.SetActive(mineProgress.gameObject, visible);
		if (visible) {
			// Mode 1 selects text 1016 and mode 0 text 1017; supply passes -1 for a plain
			// percentage.
			mineProgress.Setup(1, time);
		}
	}

	public void ShowDeMineProgress(bool visible, int time = 0) {
		NGUITools.SetActive(deMineProgress.gameObject, visible);
		if (visible) {
			deMineProgress.Setup(0, time);
		}
	}

	public void ShowBombTime(int time) {
	}

	public void ShowPortable(bool visible) {
		NGUITools.SetActive(portable, visible);
	}

	public void ShowSupply(bool visible) {
		NGUITools.SetActive(btnSupply, visible);
	}
	
	public void ShowSupplyProgress(bool visible, float time = 0) {
		NGUITools.SetActive(supplyProgress.gameObject, visible);
		if (visible) {
			supplyProgress.Setup(-1, time);
		}
	}
}

public class BombProgress : MonoBehaviour {
	public UILabel labelProgress;
	
	private UISlider slider;
	private float duration;
	private float setupTime;
	private string textFormat;
	
	private int applyIndex = 0;

	public void Awake() {
		slider = gameObject.GetComponent<UISlider>();
	}
	
	/// <summary>
	/// Each Setup records its start and launches a fresh coroutine; an earlier one sees the changed
	/// applyIndex and stops.
	/// </summary>
	public void Setup(int mode, float time) {
		duration = time;
		setupTime = Time.time;
		
		switch(mode) {
			case 0: textFormat = TextPool.Get(1017); break;
			case 1: textFormat = TextPool.Get(1016); break;
			default: textFormat = "{0}%"; break;
		}
		
		slider.sliderValue = 0f;
		labelProgress.text = string.Format(textFormat, 0);

		StartCoroutine(ApplyChange());
	}
	
	private IEnumerator ApplyChange() {
		int tmpIndex = ++applyIndex;
		var stopTime = setupTime + duration;
		
		// Updates once per physics step until time is up, setting the elapsed fraction and its
		// whole percent; e.g. duration 4 at 1 second shows 0.25 and 25. A duration of zero makes
		// the loop never run.
		while(tmpIndex == applyIndex && Time.time < stopTime) {
			yield return new WaitForFixedUpdate();

			float sliderValue = (Time.time - setupTime) / duration;
			
			slider.sliderValue = sliderValue;
			labelProgress.text = string.Format(textFormat, (int)(sliderValue * 100));
		}
		
		if (tmpIndex == applyIndex) {
			// When the run ends without being replaced, the label shows 99 rather than 100, and
			// the slider keeps its last step value.
			labelProgress.text = string.Format(textFormat, 99);
		}
	}
}
