/*
 * Spins its transform about the vertical axis at speed degrees per second, keeping the fixed pitch
 * angleX.
 */
using UnityEngine;

public class AOverlook : MonoBehaviour
{
	private Transform cachedTrans;

	public float speed = 10f;

	public float angleX;

	public float angleY;

	private void Start()
	{
		this.cachedTrans = base.transform;
		this.cachedTrans.localRotation = Quaternion.Euler(this.angleX, this.angleY, 0f);
	}

	private void FixedUpdate()
	{
		this.angleY += this.speed * Time.deltaTime;
		this.cachedTrans.localRotation = Quaternion.Euler(this.angleX, this.angleY, 0f);
	}
}
