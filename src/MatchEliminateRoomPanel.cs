/*
 * Holds references to an elimination room's labels and its invite and ready objects, with no
 * behaviour of its own.
 */
using UnityEngine;

public class MatchEliminateRoomPanel : MonoBehaviour
{
	public UILabel gameTime;
	public UILabel observer;
	public UILabel teamLeft;
	public UILabel teamRight;
	public GameObject invite;
	public GameObject ready;
}
