/*
 * Static entry point for 3D notice messages. The object whose Awake runs last becomes the parent
 * for every message. Each Show overload spawns a Message3D from the cached prototype under that
 * parent, then sets its text and, if given, its color and position. Until a parent exists, or
 * after it is destroyed, Show does nothing.
 */
using UnityEngine;

/// <summary>
/// 玩家通知信息，独立于界面对象
/// </summary>
public class ATrophyMessage : MonoBehaviour
{
	private static GameObject instance;

	public void Awake()
	{
		instance = gameObject;
	}

	public void OnDestroy()
	{
		// Makes Create return null instead of parenting messages to a destroyed object.
		instance = null;
	}

	public static void Show(string text)
	{
		Create (text);
	}

	public static void Show(string text, Color color)
	{
		var message = Create (text);
		if (message != null)
		{
			message.Color = color;
		}
	}

	public static void Show(string text, Color color, Vector3 position)
	{
		var message = Create (text);
		if (message != null)
		{
			message.Color = color;
			message.Set (false, position);
		}
	}

	private static Message3D Create(string text)
	{
		if (instance == null)
		{
			return null;
		}

		var proto = ACache.GetPrototype ("Message3D");
		var newbie = Spawner.Create (proto, false, true);
		var newTrans = newbie.transform;
		newTrans.parent = instance.transform;
		// Resets the local transform so the message starts at the parent's origin at unit scale;
		// the positioned overload then moves it with Set.
		newTrans.localPosition = Vector3.zero;
		newTrans.localRotation = Quaternion.identity;
		newTrans.localScale = Vector3.one;
		var message = newbie.GetComponent<Message3D> ();
		message.Content = text;
		return message;
	}
}
