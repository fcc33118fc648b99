/*
 * List component for AnnounceCellData items; its Awake only defers to the base.
 */
using UnityEngine;
using com.syvanex.data;

public class AnnounceCellMgr : ListComponent<AnnounceCellData> {
	public override void Awake(){
		base.Awake ();
	}
}
