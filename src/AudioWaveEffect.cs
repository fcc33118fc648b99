/*
 * Jitters a sprite along one axis: every physics step the scale on that axis is set to a random
 * value between half and all of its scale at Awake.
 */
using UnityEngine;

public class AudioWaveEffect : MonoBehaviour
{
	public bool isVertical;
	private float awakeSize;
	private UISprite sprite;
	
	void Awake()
	{
		sprite = GetComponent<UISprite>();
		// The axis is chosen once here, so changing isVertical later keeps the size measured on
		// the first axis.
		awakeSize = isVertical ? sprite.transform.localScale.y : sprite.transform.localScale.x;
	}
	
	void FixedUpdate()
	{
		if(isVertical)
		{
			transform.localScale = new Vector3(transform.localScale.x, Random.Range(awakeSize / 2, awakeSize), transform.localScale.z);
		}
		else
		{
			transform.localScale = new Vector3(Random.Range(awakeSize / 2, awakeSize), transform.localScale.y, transform.localScale.z);
		}
	}
}
