/*
 * On Awake, caches the child "Particle System" and sets startsize to 0.5.
 */
using UnityEngine;

public class ANameCard : ABaseMark
{
	public override void Awake()
	{
		base.Awake();
		this.particle = this.cachedTrans.FindChild("Particle System").GetComponent<ParticleSystem>();
		this.startsize = 0.5f;
	}
}
