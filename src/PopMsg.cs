/*
 * Floating text that waits delay seconds, then climbs at speed units per second for rise seconds,
 * optionally fading, and finally destroys its own GameObject. Calls to Rise are ignored while a
 * climb is running.
 */
using UnityEngine;
using System.Collections;

public class PopMsg : MonoBehaviour {

	public float delay = .5f;
	public float rise = 2.0f;
	public float speed = 64.0f;
	public bool fadeOut = true;
	
	public UILabel label;
	
	private Transform trans;
	private UIWidget[] widgets;
	private bool rising;
	
	public void Awake() {
		trans = transform;
		widgets = GetComponentsInChildren<UIWidget>();
	}
	
	public void Rise(string message) {
		if (!rising) {
			rising = true;
			label.text = message;
			StartCoroutine(Rising());
		}
	}
	
	/// <summary>
	/// With rise 2 and fadeOut set, every child widget's alpha is 1 - time/2, which gives 0.5 after
	/// one second.
	/// </summary>
	IEnumerator Rising() {
		yield return new WaitForSeconds(delay);
		Vector3 local = trans.localPosition;
		float time = 0;
		while (time < rise) {
			yield return 0;
			time += Time.deltaTime;
			local.y += speed * Time.deltaTime;
			trans.localPosition = local;
			if (fadeOut) {
				SetAlpha(1 - time / rise);
			}
		}
		rising = false;
		Destroy(gameObject);
	}
	
	void SetAlpha(float val) {
		for (int i = 0, n = widgets.Length; i < n; ++i) {
			UIWidget w = widgets[i];
			Color c = w.color;
			c.a = val;
			w.color = c;
		}
	}
	
}
