/*
 * On each enable, gives the renderer's material a random colour between from and to.
 */
using UnityEngine;

public class MaterialColorRandomizer : MonoBehaviour 
{
	public Color from;
	public Color to;
	public bool unified;
	
	void OnEnable()
	{
		float r;
		float g;
		float b;
		float a;
		
		// When unified is set, each channel is drawn independently. Otherwise one shared fraction
		// moves every channel together, so 0.5 gives the midpoint of each channel.
		if (unified)
		{
			r = Random.Range(from.r, to.r);
			g = Random.Range(from.g, to.g);
			b = Random.Range(from.b, to.b);
			a = Random.Range(from.a, to.a);
		}
		else
		{
			float rvalue = Random.value;
			r = Mathf.Min(from.r, to.r) + Mathf.Abs(from.r - to.r) * rvalue;
			g = Mathf.Min(from.g, to.g) + Mathf.Abs(from.g - to.g) * rvalue;
			b = Mathf.Min(from.b, to.b) + Mathf.Abs(from.b - to.b) * rvalue;
			a = Mathf.Min(from.a, to.a) + Mathf.Abs(from.a - to.a) * rvalue;
		}
		
		// renderer.material gives this renderer its own material instance, so the shared material
		// is not recoloured.
		renderer.material.color = new Color(r, g, b, a);
	}
}
