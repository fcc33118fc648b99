/*
 * Stacks active children in name order in one column, cellHeight apart, going down or up from the
 * origin, once Start has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunLayout : MonoBehaviour {
	public enum Direction { Down, Up }
	public Direction direction = Direction.Down;
	public float cellWidth = 200f;
	public float cellHeight = 100f;
	private readonly List<Transform> children = new List<Transform>();
	private bool started;
	
	public static int SortByName(Transform a, Transform b) {
		return string.Compare(a.name, b.name);
	}
	
	public List<Transform> Children {
		get {
			// The list is built from the current children and sorted by name, and rebuilt only
			// while empty, so children added later are not picked up.
			if(children.Count == 0) {
				var t = transform;
				children.Clear();
				for(int i=0;i<t.childCount;i++) {
					Transform child = t.GetChild(i);
					children.Add(child);
				}
				children.Sort(SortByName);
			}
			
			return children;
		}
	}
	
	public void Start() {
		started = true;
		Reposition();
	}
	
	public void Reposition() {
		if(started) {
			Vector3 v = Vector3.zero;
			// The first cell is centred half a cell from the origin; e.g. Down with cellHeight 100
			// places children at y -50, -150 and so on, with inactive ones skipped and leaving no
			// gap.
			v.y += (direction == Direction.Down ? -cellHeight : cellHeight) * 0.5f;
			for(int i=0, c=Children.Count; i<c; i++) {
				if(children[i].gameObject.activeSelf) {
				    children[i].transform.localPosition = v;
				    v.y += direction == Direction.Down ? -cellHeight : cellHeight;
				}
			}
		}
	}
}
