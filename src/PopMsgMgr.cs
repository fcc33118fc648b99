/*
 * Queues messages and spawns at most one PopMsg per msgGap seconds, in arrival order, as children
 * of this object at each message's local offset.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopMsgMgr : MonoBehaviour {
	
	public Object msgprefab;
	public float msgGap = .5f;
	private Transform trans;
	private readonly List<MsgParam> msgs = new List<MsgParam>();
	/// <summary>
	/// Starting at float.MinValue lets the first queued message spawn on the first FixedUpdate.
	/// </summary>
	private float msgtime = float.MinValue;
	
	public void Awake() {
		trans = transform;
	}
	
	public void FixedUpdate() {
		if (msgs.Count > 0) {
			float current = Time.time;
			if (current > msgtime + msgGap) {
				msgtime = current;
				Add(msgs[0]);
				msgs.RemoveAt(0);
			}
		}
	}
	
	public void Add(string message, Vector3 dest) {
		msgs.Add(new MsgParam { msg = message, offset = dest });
	}
	
	private void Add(MsgParam param) {
		PopMsg msg = ((GameObject)Instantiate(msgprefab)).GetComponent<PopMsg>();
		msg.transform.parent = trans;
		msg.transform.localPosition = param.offset;
		msg.transform.localRotation = Quaternion.identity;
		// The scale is forced to 24 x 24 whatever the prefab's own scale is.
		msg.transform.localScale = new Vector3(24, 24, 1);
		msg.Rise(param.msg);
	}
	
	struct MsgParam {
		public string msg;
		public Vector3 offset;
	}
}
