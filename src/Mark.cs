/*
 * Editor gizmo that draws a sphere in MarkColor at each child and a line between each pair of
 * consecutive children, forming a path.
 */
using UnityEngine;

public class Mark : MonoBehaviour {
	public bool isRing;
	public Color MarkColor = Color.yellow;
	
	public void OnDrawGizmos() {
		if(this.transform.childCount > 0) {
			Transform child = this.transform.GetChild(0);
			Gizmos.color = MarkColor;
			Gizmos.DrawSphere(child.position, 0.1f);
			for(int i = 1; i < this.transform.childCount; i++) {
				child = this.transform.GetChild(i);
				Gizmos.DrawSphere(child.position, 0.1f);
				Gizmos.DrawLine(child.position, this.transform.GetChild(i - 1).position);
			}
			// With isRing set and at least two children, the last child is joined back to the
			// first, closing the loop.
			if(isRing && this.transform.childCount > 1) {
				Gizmos.DrawLine(this.transform.GetChild(this.transform.childCount - 1).position, this.transform.GetChild(0).position);
			}
		}
	}
}
