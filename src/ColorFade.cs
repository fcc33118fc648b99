/*
 * Covers the screen with a single-colour overlay that fades in, holds, fades out, and then
 * destroys itself and its texture. Start builds a 1x1 texture, attaches a full-screen GUITexture
 * and starts DoFade, which drives alpha through the three phases.
 */
using UnityEngine;
using System.Collections;
 
public class ColorFade : MonoBehaviour {
	public Color color;
	public float fadeTime = 1.0f;
	public float fadeAlpha = 0.5f;
	public float fadeInTime = 0.2f;
	public float fadeOutTime = 0.5f;
	
	public void Start () 
	{
		Texture2D txture = new Texture2D (1, 1);
		txture.SetPixel (0, 0, color);
		txture.Apply();
		GUITexture gtexture = gameObject.AddComponent<GUITexture>();
			// GUITexture positions are in viewport space, so (0.5, 0.5) centres it, and the
			// pixelInset below extends it half a screen in each direction.
			gameObject.transform.position = new Vector3(0.5f, 0.5f, 1000f);
			gameObject.guiTexture.texture = txture;
			StartCoroutine (DoFade(true));

			gtexture.pixelInset = new Rect(-Screen.width / 2.0f, -Screen.height / 2.0f, Screen.width, Screen.height);
	}
	
	private IEnumerator DoFade(bool destroyTexture)
	{
		var tempColorVec = (Vector4)guiTexture.color;
		tempColorVec.w = 0.0f;
		guiTexture.color = tempColorVec;
		float time = 0.0f;
		while(time < fadeInTime)
		{
			time += Time.deltaTime;
			float lerp = time / fadeInTime;
			// Squaring the progress makes the fade-in ease in: halfway through fadeInTime, alpha
			// is only a quarter of fadeAlpha.
			tempColorVec.w = Mathf.Lerp(0.0f, fadeAlpha, lerp * lerp);
			guiTexture.color = tempColorVec;
			yield return 0;
		}

		// With the defaults, the hold lasts 1 - 0.2 - 0.5 = 0.3 s. If the two fades already fill
		// fadeTime, the hold is skipped.
		float midTime = fadeTime - fadeInTime - fadeOutTime;
		if(midTime > 0)
		{
			tempColorVec.w = fadeAlpha;
			guiTexture.color = tempColorVec;
			yield return new WaitForSeconds(midTime);
		}

		time = 0.0f;
		while(time < fadeOutTime)
		{
			time += Time.deltaTime;
			tempColorVec.w = Mathf.Lerp(fadeAlpha, 0f, time / fadeOutTime);
			guiTexture.color = tempColorVec;
			yield return 0;
		}

		// Destroy is deferred until the end of the frame, so guiTexture can still be reached after
		// the object has been queued.
		if(destroyTexture)
		{
			Destroy(gameObject);
			Destroy(guiTexture.texture);
		}
	} 
}
