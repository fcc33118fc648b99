/*
 * Whenever this object is enabled, turns the tween on and applies one update step at once.
 */
using UnityEngine;

public class TweenerEnabler : MonoBehaviour {
	public TweenTransform tweener;
	
	public void OnEnable(){
		tweener.enabled = true;
		tweener.Update();
	}
}
