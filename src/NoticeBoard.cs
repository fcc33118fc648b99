/*
 * A notice banner fed by Startup, which queues a message by type, activates the board and starts
 * Rolling if it is not already running. Rolling shows queued messages one at a time in priority
 * order: laba, then remind, then common. It scales the board in only for the first message. Text
 * wider than Width is scrolled sideways by speed divided by targetFrameRate each frame; shorter
 * text is held for a time based on its width. When all queues are empty the board hides itself.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NoticeBoard : MonoBehaviour {
	
	public const float speed = 100f;
	public const float Width = 700f;
	
	public UILabel title;
	public UILabel content;
	public UISprite laba;
	
	private Transform contentTransform;
	Vector3 from;
	
	bool rolling = false;
	
	readonly List<string> labas = new List<string>();
	readonly List<string> reminds = new List<string>();
	readonly List<string> notices = new List<string>();
	
	public enum Type
	{
		Common,
		Remind,
		Laba,
	}
	
	public void Awake()
	{
		contentTransform = content.transform;
		from = contentTransform.localPosition;
		
		laba.gameObject.SetActive(false);
		title.gameObject.SetActive(true);
	}
	
	public void OnDisable()
	{
		// Reminds and common notices survive a disable and are shown after the next Startup; only
		// laba messages are dropped.
		rolling = false;
		transform.localScale = Vector3.zero;
		
		labas.Clear();
	}
	
	public void Startup(string notice, Type type)
	{
		switch(type)
		{
		case Type.Laba:
			labas.Add(notice);
			break;
		case Type.Remind:
			reminds.Add(notice);
			break;
		default:
			notices.Add(notice);
			break;
		}
		
		if(!gameObject.activeInHierarchy)
		{
			NGUITools.SetActive(gameObject, true);
		}
		
		// The rolling flag keeps a second coroutine from starting while one is still draining the
		// queues.
		if(!rolling)
		{			
			StartCoroutine(Rolling());
		}
	}
	
	IEnumerator Rolling()
	{
		rolling = true;
		
		var newed = true;
		
		var islaba = labas.Count > 0;
		var isremind = reminds.Count > 0;

		// Priority is re-evaluated on each pass, so a laba queued during a long notice is shown
		// next.
		while(islaba || isremind || notices.Count > 0)
		{
			laba.gameObject.SetActive(islaba);
			if(islaba)
			{
				title.text = string.Empty;
				content.text = labas[0];
				labas.RemoveAt(0);
			}
			else if(isremind)
			{
				title.text = TextPool.GetConcept(109);
				content.text = reminds[0];
				reminds.RemoveAt(0);
			}
			else
			{
				title.text = TextPool.GetConcept(110);
				content.text = notices[0];
				notices.RemoveAt(0);
			}
			
			if(newed)
			{
				TweenScale.Begin(gameObject, 0.5f, Vector3.zero, Vector3.one);
				
				yield return new WaitForSeconds(0.5f);
				
				newed = false;
			}

			contentTransform.localPosition = from;
			
			float contentWidth = content.relativeSize.x * contentTransform.localScale.x;
			// Remind messages hold 3 seconds before scrolling or waiting; the others hold 2.5.
			yield return new WaitForSeconds(isremind? 3f : 2.5f);

			if(contentWidth > Width)
			{
				//接入横向滚动
				Vector3 pos = from, end = from;
				end.x += contentWidth;
				
				// The step comes from the target frame rate, not Time.deltaTime; at 60 it is
				// 100/60, about 1.67 units per frame, and scrolling stops once the text has moved
				// its own width.
				float interval = 1f / Application.targetFrameRate;
				while(end.x >= from.x)
				{
					var delta = speed * interval;
					pos.x -= delta;
					end.x -= delta;
					contentTransform.localPosition = pos;
					yield return 0;
				}
			}
			else
			{
				// Short text waits 1 second plus its share of Width; text 350 wide waits 1.5
				// seconds.
				yield return new WaitForSeconds(1 + contentWidth / Width);
			}
			

			islaba = labas.Count > 0;
			isremind = reminds.Count > 0;
		}	
		
		gameObject.SetActive(false);
		
		rolling = false;
	}
}
