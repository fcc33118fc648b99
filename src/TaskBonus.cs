/*
 * Shows a finished-task count and an hp bonus of one per five finished tasks.
 */
using UnityEngine;
using System.Globalization;

public class TaskBonus : MonoBehaviour {
	public UILabel hpBonus;
	public UILabel finished;
	public UILabel skillPoint;
	
	private int mFinishedCount;
	public int finishedCount {
		get {
			return mFinishedCount;
		}
		
		set {
			// Labels change only when the value differs, so assigning 0 first leaves them
			// untouched; e.g. 12 shows 12 and FloorToInt(2.4) = 2.
			if(mFinishedCount != value) {
				mFinishedCount = value;
				this.finished.text = mFinishedCount.ToString();
				this.hpBonus.text = Mathf.FloorToInt(mFinishedCount / 5f).ToString(CultureInfo.InvariantCulture);
			}
		}
	}
	
	public void Render() {
	}
}
