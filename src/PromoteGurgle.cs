/*
 * Flies up to sprites.Length sprites from origin to destination along a curve chosen by prog,
 * launching one tween coroutine per sprite Gap seconds apart and then calling Complete once; each
 * tween hides its sprite when it ends.
 */
using UnityEngine;
using System;
using System.Collections;

public class PromoteGurgle : MonoBehaviour
{
	/// <summary>
	/// Shadows UnityEngine.Time inside the class, hence the fully qualified deltaTime in the
	/// tweens.
	/// </summary>
	public const float Time = 0.3f;
	public const float Gap = 0.08f;
	public const float Duraion = 0.86f;
	
	public UISprite[] sprites;
	
	public Transform origin;
	public Transform destination;
	
	public Action Complete;
	
	public void Awake()
	{
		Clear();
	}
	
	public void Clear()
	{
		for (int i = 0; i < sprites.Length; i++) {
			sprites[i].gameObject.SetActive(false);
		}
	}
	
	public void Startup(int costs, string spriteName, int prog = 3)
	{
		// At least one sprite always flies: 0 becomes 1, and 9 with 6 sprites becomes 6.
		costs = Mathf.Clamp(costs, 1, sprites.Length);
		for (int i = 0; i < costs; i++) {
			sprites[i].gameObject.SetActive(true);
			sprites[i].spriteName = spriteName;
			sprites[i].transform.position = origin.position;
		}
		AudioTools.PlayAudio(55);
		StartCoroutine(Render(costs, prog));
	}
	
	public void OnDisable()
	{
		// Disabling stops Render, so the pending callback is dropped instead of surviving into a
		// later run.
		Complete = null;
	}
	
	IEnumerator Render(int costs, int prog)
	{
		// Default prog 3 gives 2 (the vertex-at-end parabola) and prog 2 gives 1; prog 1, 0 and
		// negatives fall to the straight line.
		switch ((prog - 1) % 3) {
		case 1:
			for (int i = 0; i < costs; i++) {
				StartCoroutine(TweenSprite1(sprites[i].gameObject, Time, origin.localPosition, destination.localPosition));
				yield return new WaitForSeconds(Gap);
			}
			break;
		case 2:
			for (int i = 0; i < costs; i++) {
				StartCoroutine(TweenSprite2(sprites[i].gameObject, Time, origin.localPosition, destination.localPosition));
				yield return new WaitForSeconds(Gap);
			}
			break;
		case 3:
			for (int i = 0; i < costs; i++) {
				StartCoroutine(TweenSprite3(sprites[i].gameObject, Time, origin.localPosition, destination.localPosition));
				yield return new WaitForSeconds(Gap);
			}
			break;
		default:
			for (int i = 0; i < costs; i++) {
				StartCoroutine(TweenSprite0(sprites[i].gameObject, Time, origin.localPosition, destination.localPosition));
				yield return new WaitForSeconds(Gap);
			}
			break;
		}
		// Fires costs × Gap seconds in, before the last sprite lands: 3 sprites call it at 0.24 s,
		// and the last lands at 0.46 s.
		if (Complete != null) {
			Complete();
			Complete = null;
		}
	}
	
	IEnumerator TweenSprite0(GameObject sprite, float time, Vector3 from, Vector3 end)
	{
		float elapse = 0.0f;
		while (elapse < time) {
			yield return 0;
			elapse += UnityEngine.Time.deltaTime;
			sprite.transform.localPosition = Vector3.Lerp(from, end, elapse / time);
		}
		sprite.SetActive(false);
	}
	
	IEnumerator TweenSprite1(GameObject sprite, float time, Vector3 from, Vector3 end)
	{
		sprite.transform.localPosition = from;
		Vector3 tmp = from;
		// Vertex at from; from (0,0) to (100,50) gives a = 0.005 and y = 12.5 halfway.
		float a = (end.y - from.y) / ((end.x - from.x) * (end.x - from.x));
		float elapse = 0.0f;
		while (elapse < time) {
			yield return 0;
			elapse += UnityEngine.Time.deltaTime;
			tmp.x = Mathf.Lerp(from.x, end.x, elapse / time);
			tmp.y = a * (tmp.x - from.x) * (tmp.x - from.x) + from.y;
			sprite.transform.localPosition = tmp;
		}
		sprite.SetActive(false);
	}
	
	IEnumerator TweenSprite2(GameObject sprite, float time, Vector3 from, Vector3 end)
	{
		sprite.transform.localPosition = from;
		Vector3 tmp = from;
		// Vertex at end; the same points give a = -0.005 and y = 37.5 halfway.
		float a = (from.y - end.y) / ((from.x - end.x) * (from.x - end.x));
		float elapse = 0.0f;
		while (elapse < time) {
			yield return 0;
			elapse += UnityEngine.Time.deltaTime;
			tmp.x = Mathf.Lerp(from.x, end.x, elapse / time);
			tmp.y = a * (tmp.x - end.x) * (tmp.x - end.x) + end.y;
			sprite.transform.localPosition = tmp;
		}
		sprite.SetActive(false);
	}
	
	IEnumerator TweenSprite3(GameObject sprite, float time, Vector3 from, Vector3 end)
	{
		sprite.transform.localPosition = from;
		Vector3 tmp = from;
		// Cubic through the midpoint c; the factor 4 offsets the 1/8 from halving dx, so x =
		// from.x maps back to from.y.
		float a = 4 * (from.y - end.y) / ((from.x - end.x) * (from.x - end.x) * (from.x - end.x));
		Vector3 c = 0.5f * (from + end);
		float elapse = 0.0f;
		while (elapse < time) {
			yield return 0;
			elapse += UnityEngine.Time.deltaTime;
			tmp.x = Mathf.Lerp(from.x, end.x, elapse / time);
			tmp.y = a * (tmp.x - c.x) * (tmp.x - c.x) * (tmp.x - c.x) + c.y;
			sprite.transform.localPosition = tmp;
		}
		sprite.SetActive(false);
	}
}
