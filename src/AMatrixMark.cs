/*
 * Checks HeroSide once a second and swaps the particle material when it changes: side 2 uses
 * muti1, any other value muti2.
 */
using System.Collections;
using UnityEngine;

public class AMatrixMark : ANameCard
{
	private int side = -1;

	public Material muti1;

	public Material muti2;

	protected void OnEnable()
	{
		base.StartCoroutine(this.CheckShow());
	}

	protected IEnumerator CheckShow()
	{
		while (true)
		{
			int side = client.DataPool.HeroSide;
			if (side != this.side)
			{
				this.particle.renderer.material = ((side != 2) ? this.muti2 : this.muti1);
			}
			this.side = side;
			yield return new WaitForSeconds(1f);
		}
	}
}
