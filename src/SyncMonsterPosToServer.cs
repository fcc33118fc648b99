/*
 * Periodically sends a monster's position and rotation to the room server while it is alive. The
 * coroutine sends first and then waits a delay that grows with the number of living monsters. The
 * component disables itself when the connection is lost and re-enables itself on login.
 */
using UnityEngine;

using System.Collections;

/// <summary>
/// 怪的位置同步到服务器
/// </summary>
public class SyncMonsterPosToServer : MonoBehaviour
{
	public static float FreqSync = 1;

	private Warrior warrior;

	private Transform cachedTrans;

	public void Awake()
	{
		cachedTrans = transform;

		warrior = GetComponent<Warrior>();
	}

	public void OnEnable()
	{		
        RoomServer.Instance.ConnectionLost += Disable;

        RoomServer.Instance.LoginSuccess += Enable;

		// Events are subscribed on enable and unsubscribed on disable; a disable by ConnectionLost
		// subscribes LoginSuccess again, so the next login re-enables it.
		StartCoroutine( PositionSyncTask() );
	}

	public void OnDisable()
	{
        RoomServer.Instance.ConnectionLost -= Disable;

        RoomServer.Instance.LoginSuccess -= Enable;

		StopAllCoroutines();
	}

	/// <summary>
	/// Disable re-adds the login handler after OnDisable has removed it, so a destroyed, disabled
	/// instance still has to remove it here.
	/// </summary>
	public void OnDestroy()
	{
        RoomServer.Instance.LoginSuccess -= Enable;
	}

	/// <summary>
	/// Removes itself first so that the += in OnEnable, which runs when enabled becomes true,
	/// leaves exactly one subscription.
	/// </summary>
	void Enable( int code ) { RoomServer.Instance.LoginSuccess -= Enable; enabled = true; }

	void Disable(bool isServerClose, ConnectionServer.State state) { enabled = false; RoomServer.Instance.LoginSuccess += Enable; }

	private IEnumerator PositionSyncTask()
	{
		while ( enabled )
		{
			if ( warrior.alive )
			{
                SendSyncPackage();
			}
						
            // One second per 20 living monsters, at least one second. For example, 50 monsters
            // give 2.5 s and 10 monsters give 1 s.
            float disCount = ClientManager.AliveMonsters.Count / 20f;

            if (disCount < 1f) disCount = 1f;

            yield return new WaitForSeconds( disCount );
		}
	}

	private void SendSyncPackage()
	{
        Vector3 playerPos = cachedTrans.position;

        Quaternion rotation = cachedTrans.rotation;

        RoomServer.Instance.Send(new com.syvanex.gclient.MonsterPosSync(warrior.roleid,playerPos.toBean (), rotation.toBean ()));
	}
}
