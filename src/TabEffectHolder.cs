/*
 * Shows or hides a ParticleSystemController effect, and plays it at a sender's position after
 * activating this object.
 */
using UnityEngine;

public class TabEffectHolder : MonoBehaviour
{
	public ParticleSystemController effect;
	
	public void Active(bool actived)
	{
		if(effect != null && effect.gameObject != null)
		{
			effect.gameObject.SetActive(actived);
		}
	}
	
	public void Play(GameObject sender)
	{
		if(!gameObject.activeInHierarchy){
			NGUITools.SetActive (this.gameObject, true);
		}
		
		// A null sender only activates this object.
		if(sender != null)
		{
			effect.gameObject.SetActive(true);
			effect.Play(sender.transform.position);
		}
	}
}
