/*
 * Scrolls the first material's texture offset at speedX/speedY per second, keeping only the
 * fractional part: 1.3 becomes 0.3.
 */
using UnityEngine;

public class UvScroller : MonoBehaviour {
	public float speedX, speedY;
	float x, y;

	
	void OnEnable() {
		x = y = 0.0f;
	}
	
	public void Update() {
		x += Time.deltaTime * speedX;
		y += Time.deltaTime * speedY;
		
		x -= Mathf.FloorToInt(x);
		y -= Mathf.FloorToInt(y);

		renderer.materials[0].mainTextureOffset = new Vector2(x, y);
	}
}
