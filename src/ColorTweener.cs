/*
 * Flashes a full-screen coloured overlay a set number of times and then destroys the object. Each
 * round rises linearly to peak alpha over fadeIn and falls over fadeOut. Awake replaces settings
 * that are not positive, Start builds the 1x1 overlay and DoFade runs the rounds.
 */
using UnityEngine;
using System.Collections;
 
public class ColorTweener : MonoBehaviour {
	public Color color = Color.red;
	public float peak = 0.3f;
	public float fadeIn = 0.5f;
	public float fadeOut = 0.5f;
	public int times = 1;

	/// <summary>
	/// Replacing values that are zero or negative keeps roundTime and the divisions in DoFade away
	/// from zero.
	/// </summary>
	void Awake() 
	{ 
			// set default values
			if (peak <= 0)
					peak = 0.3f;
			if (fadeIn <= 0)
					fadeIn = 0.25f;
			if (fadeOut <= 0)
					fadeOut = 0.25f;
			if (times <= 0)
					times = 1;
	}
	
	public void Start () 
	{
		Texture2D txture = new Texture2D (1, 1);
		txture.SetPixel (0, 0, color);
		txture.Apply();
		GUITexture gtexture = gameObject.AddComponent<GUITexture>();
		gameObject.transform.position = new Vector3(0.5f, 0.5f, 1000f);
		gameObject.guiTexture.texture = txture;
		gtexture.pixelInset = new Rect(-Screen.width / 2.0f, -Screen.height / 2.0f, Screen.width, Screen.height);
		StartCoroutine (DoFade(false));
	}
	
	private IEnumerator DoFade(bool destroyTexture)
	{
		Vector4 tempColorVec = (Vector4)guiTexture.color;
		tempColorVec.w = 0.0f;
		guiTexture.color = tempColorVec;

		float time = 0.0f;
		float roundTime = fadeIn + fadeOut;
		float duration = roundTime * times;
		while(time < duration)
		{
			time += Time.deltaTime;
			// gaptime is time modulo roundTime. With fadeIn 0.5, fadeOut 0.5 and time 1.3, it is
			// 1.3 - 1 * 1 = 0.3, so alpha is rising at 0.3 / 0.5 = 60% of peak.
			float gaptime = time - roundTime * (int)(time / roundTime);
			if(gaptime < fadeIn)
			{
				tempColorVec.w = Mathf.Lerp(0.0f, peak, gaptime / fadeIn);
			}
			else
			{
				tempColorVec.w = Mathf.Lerp(peak, 0f, (gaptime - fadeIn) / fadeOut);
			}
			guiTexture.color = tempColorVec;
			yield return 0;
		}

		// Start passes false, so only the object is destroyed here and the generated texture is
		// not.
		Destroy(gameObject);
		if(destroyTexture)
		{
			Destroy(guiTexture.texture);
		}
	} 
}
