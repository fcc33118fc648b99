/*
 * List row for a task id wrapped in IntWraper, whose speed-up button loads the TaskSpeed dialog
 * for that id. Render bypasses the coroutine path by calling ForceRender and returning null, and
 * RenderTask is sealed as empty.
 */
using UnityEngine;
using System.Collections;

public class TaskListItem : BaseListItem<IntWraper> {
	public UISprite completeIcon;
	public UISprite icon;
	public UILabel mastery;
	public UILabel taskName;
	public UISlider process;
	public UIImageButton speedUp;
	public UISprite background;
	
	public override void Awake() {
		base.Awake();
		
		UIEventListener.Get(speedUp.gameObject).onClick += 
			new UIEventListener.VoidDelegate(SpeedUp);
	}
	
	private void SpeedUp(GameObject sender) {
		var dialog = (SpeedUpTask)DialogMgr.Load("TaskSpeed", false);
		if (dialog != null) {
			dialog.setDataSource((int)data);
			dialog.Render();
		}
	}
	
	private float getSliderValue(float v) {
		// Maps v linearly from 0..1 onto 0.208..1; e.g. 0.5 gives 0.604.
		return v * (1 - 0.208f) + 0.208f;
	}

	public override Coroutine Render(MonoBehaviour coMgr) {		
		ForceRender();
		return null;
	}

	protected sealed override IEnumerator RenderTask() { yield break; }
}
