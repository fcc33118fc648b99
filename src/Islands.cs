/*
 * Editor gizmo that marks each child with a small sphere in MarkColor. When isRing is set, it
 * joins each child to the previous one with a line, but the last child is not joined back to the
 * first.
 */
using UnityEngine;

public class Islands : MonoBehaviour {
	public bool isRing;
	public Color MarkColor = Color.cyan;
	
	public void OnDrawGizmos() {
		if(this.transform.childCount > 0) {
			Transform child = this.transform.GetChild(0);
			Gizmos.color = MarkColor;
			Gizmos.DrawSphere(child.position, 0.1f);
			for(int i = 1; i < this.transform.childCount; i++) {
				child = this.transform.GetChild(i);
				Gizmos.DrawSphere(child.position, 0.1f);
				if(isRing) {
					Gizmos.DrawLine(child.position, this.transform.GetChild(i - 1).position);
				}
			}
		}
	}
}
