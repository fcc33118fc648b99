/*
 * Destroys its game object the first time the component is disabled.
 */
using UnityEngine;

public class DestroyWhenDisable : MonoBehaviour {
	private bool isDestroyed = false;

	public void OnDisable() {
		if (!isDestroyed) {
			isDestroyed = true;
			GameObject.Destroy(gameObject);
		}
	}
}
