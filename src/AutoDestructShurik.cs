/*
 * After enabling, checks the particle system every 0.2 seconds and hands the object to
 * Spawner.Destroy once no particle, including those of child systems, is alive.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class AutoDestructShurik : MonoBehaviour 
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine(CheckIfAlive());
	}
	
	IEnumerator CheckIfAlive ()
    {
        while(true) 
        {
            yield return new WaitForSeconds(0.2f);
            if(!particleSystem.IsAlive(true)) 
            {
                Spawner.Destroy (gameObject, false, false);
                break;
            }
        }
    }
}
