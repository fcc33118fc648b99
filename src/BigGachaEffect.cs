/*
 * Animates two materials for a reward display. Play fades both out through a shader property over
 * about one second, pops in the ArtWords child with a scale tween, then blinks the month and daily
 * materials in turn for as long as the component stays enabled. Stop, also run from OnDisable,
 * ends the coroutine and restores the materials and the child to their starting values, so a later
 * Play starts clean.
 */
using UnityEngine;
using System.Collections;

public class BigGachaEffect : MonoBehaviour {
	public Material monthItemMaterial;
	public Material dailyItemMaterial;
	public float blinkSpeed;
	public float waitTime;

	private int fadeOutPropID;
	private int blinkPropID;
	private float blinkFactor;

	private bool isPlaying;
	private Vector3 orgArtWordsSize;
	private GameObject artWords;

	public void Awake() {
		fadeOutPropID = Shader.PropertyToID("_fadeOutX");
		blinkPropID = Shader.PropertyToID("_lerp");

		Transform words = transform.FindChild("ArtWords");
		artWords = words.gameObject;
		orgArtWordsSize = artWords.transform.localScale;
		artWords.SetActive(false);
	}

	public void Play() {
		if (isPlaying || !gameObject.activeInHierarchy)
			return;

		isPlaying = true;
		// blinkSpeed is seconds per ramp; e.g. 0.5 gives a factor of 2, so each 0 to 1 ramp takes
		// half a second.
		blinkFactor = 1f/blinkSpeed;
		StartCoroutine(PlayEffect());
	}
	
	public IEnumerator PlayEffect() {
		float cur = 1f;
		// cur drops by frame time from 1, so the fade lasts about one second whatever the frame
		// rate.
		while (cur > 0) {
			yield return 0;
			monthItemMaterial.SetFloat(fadeOutPropID, cur);
			dailyItemMaterial.SetFloat(fadeOutPropID, cur);
			cur -= Time.deltaTime;
		}
		// The end value is forced here because the loop writes cur before decrementing and exits
		// without writing a value at or below zero.
		monthItemMaterial.SetFloat(fadeOutPropID, 0f);
		dailyItemMaterial.SetFloat(fadeOutPropID, 0f);

		artWords.SetActive(true);
		TweenScale.Begin(artWords, 0.5f, orgArtWordsSize * 2f,orgArtWordsSize);
		yield return new WaitForSeconds(0.5f);
		while (enabled) {
			// Month item
			cur = 0;
			while (cur < 1f) {
				yield return 0;
				monthItemMaterial.SetFloat(blinkPropID, cur);
				cur += Time.deltaTime * blinkFactor;
			}
			yield return new WaitForSeconds(waitTime);
			// cur begins this ramp slightly above 1, left over from the rising loop.
			while (cur > 0f) {
				yield return 0;
				monthItemMaterial.SetFloat(blinkPropID, cur);
				cur -= Time.deltaTime * blinkFactor;
			}
			yield return new WaitForSeconds(waitTime);

			// Daily item
			cur = 0;
			while (cur < 1f) {
				yield return 0;
				dailyItemMaterial.SetFloat(blinkPropID, cur);
				cur += Time.deltaTime * blinkFactor;
			}
			yield return new WaitForSeconds(waitTime);
			while (cur > 0f) {
				yield return 0;
				dailyItemMaterial.SetFloat(blinkPropID, cur);
				cur -= Time.deltaTime * blinkFactor;
			}
			yield return new WaitForSeconds(waitTime);
		}
	}

	public void OnDisable() {
		Stop();
	}

	public void Stop() {
		if (isPlaying) {
			isPlaying = false;
			StopAllCoroutines();
			artWords.SetActive(false);
			artWords.transform.localScale = orgArtWordsSize;
			monthItemMaterial.SetFloat(fadeOutPropID, 1f);
			monthItemMaterial.SetFloat(blinkPropID, 0f);
			dailyItemMaterial.SetFloat(fadeOutPropID, 1f);
			dailyItemMaterial.SetFloat(blinkPropID, 0f);
		}
	}
}
