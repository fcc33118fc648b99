/*
 * Sends a PlayerAnnounce with the user id over UDP every half second for as long as the component
 * runs.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.gclient;

public class PlayerAnnouncer : MonoBehaviour {
	public IEnumerator Start()
	{
		for (;true;)
		{
			PlayerAnnounce announece = new PlayerAnnounce(UserManager.GetUserId());
			
			UdpChannel.instance.Send(announece);
		
			yield return new WaitForSeconds(0.5f);
		}
	}
}
