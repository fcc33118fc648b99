/*
 * Computes once the height of its box collider's top (position y plus center y plus half the
 * height), then sends it as a "Floor" message to the root of anything touching it.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class PFloor:MonoBehaviour {
	private float y;
	public void Awake() {
		BoxCollider boxCollider = collider as BoxCollider;
		y = this.transform.position.y + boxCollider.center.y + boxCollider.size.y*0.5f;
	}
	public void OnCollisionEnter(Collision collision) {
		NotifyActivator(collision);
	}

	public void OnCollisionStay(Collision collision) {
		NotifyActivator(collision);
	}
	
	private void NotifyActivator(Collision collision) {
		GameObject 	root = NGUITools.GetRoot(collision.gameObject);
		root.SendMessage("Floor", this.y, SendMessageOptions.DontRequireReceiver);
	}
}
