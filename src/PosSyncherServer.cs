/*
 * Reports the local character's position, facing and speed to the server over UDP. OnEnable starts
 * a coroutine that waits one sync interval and then sends a report, repeating while the component
 * stays enabled. The first report after a start, a death or leaving the room is flagged urgent.
 * RoomServer events disable the component when the connection is lost and enable it again on
 * login, and those handlers stay subscribed from Awake until OnDestroy. SetReplacePos makes
 * reports carry a fixed position with zero speed until the given time.
 */
using UnityEngine;

using System.Collections;


using com.syvanex.gclient;


public class PosSyncherServer : MonoBehaviour
{
    /// <summary>
    /// destTime is compared with Time.time, so it is an absolute game time, not a duration.
    /// </summary>
    public void SetReplacePos(Vector3 pos, float destTime)
    {
        replacerPos = pos;

        replaceDestTime = destTime;
    }

    private Vector3 replacerPos;

    private float replaceDestTime;

    private Warrior warrior;

    internal Transform cachedTrans;

    internal Transform cameraTrans;

    public void Awake()
    {
        warrior = GetComponent<Warrior>();

        cachedTrans = transform;

        RoomServer.Instance.ConnectionLost += Disnable;

        RoomServer.Instance.LoginSuccess += Enable;
    }

    /// <summary>
    /// Sends one report at once with the urgent flag set. Facing comes from PropTrans when it
    /// exists, otherwise from the camera.
    /// </summary>
    public void SendSyncPackage(Vector3 speed)
    {
        Vec4 quat;

        quat = (warrior.PropTrans != null ? warrior.PropTrans.rotation : cameraTrans.rotation).toBean();

        RoleSyncStatus roleSyncStatus = new RoleSyncStatus(quat, cachedTrans.position.toBean(), speed.toBean());

        com.syvanex.gclient.CsRoleStatusReport package = new com.syvanex.gclient.CsRoleStatusReport(warrior.roleid, roleSyncStatus, 1);

        UdpChannel.instance.Send(package);
    }

    /// <summary>
    /// The periodic report. It is skipped while HideSeek.Locked is true.
    /// </summary>
    private void SendSyncPackage(bool urgent = false)
    {
        if (HideSeek.Locked)
            return;

        Vector3 dir, pos;

        if (Time.time < replaceDestTime)
        {
            dir = Vector3.zero;

            pos = replacerPos;
        }
        else
        {
            dir = warrior.Speed;

            pos = cachedTrans.position;
        }

        // A zero position is treated as not yet placed, and nothing is sent.
        if (pos == Vector3.zero)
            return;

        Vec3 position = pos.toBean();


        // Finds the main camera lazily. If no camera exists yet, the whole report is skipped this
        // round.
        if (cameraTrans == null)
        {
            Camera camera = Camera.main;

            if (camera != null) cameraTrans = camera.transform;
            else return;
        }
        // The local user reports where the camera looks, and other characters report their own
        // rotation. PropTrans, when set, overrides both.
        Quaternion facing = warrior.isUser ? cameraTrans.rotation : cachedTrans.rotation;

        if (warrior.PropTrans != null)
        {
            facing = warrior.PropTrans.rotation;
        }

        Vec4 rotation = facing.toBean();

        Vec3 speed = dir.toBean();

        RoleSyncStatus roleSyncStatus = new RoleSyncStatus(rotation, position, speed);

        com.syvanex.gclient.CsRoleStatusReport package = new com.syvanex.gclient.CsRoleStatusReport(warrior.roleid, roleSyncStatus, (byte)(urgent ? 1 : 0));

        UdpChannel.instance.Send(package);
    }

    public void OnEnable()
    {
        Camera camera = Camera.main;

        if (camera != null) cameraTrans = camera.transform;

        // A new coroutine starts on every enable.
        StartCoroutine(PositionSyncTask());
    }

    public void OnDestroy()
    {
        RoomServer.Instance.ConnectionLost -= Disnable;

        RoomServer.Instance.LoginSuccess -= Enable;

        StopAllCoroutines();
    }

    void Enable(int code) { enabled = true; }

    void Disnable(bool isServerClose, ConnectionServer.State state) { enabled = false; }

    /// <summary>
    /// Disabling a MonoBehaviour does not stop its coroutines, so this loop ends through the
    /// enabled check after its wait.
    /// </summary>
    private IEnumerator PositionSyncTask()
    {
        bool urgent = true;

        while (enabled)
        {
            yield return new WaitForSeconds(Config.syncInterval);

            // Anything that interrupts sending re-arms the urgent flag for the next report that
            // does go out.
            if (warrior.alive && Status.Joined)
            {
                SendSyncPackage(urgent);
                urgent = false;
            }
            else
                urgent = true;
        }
    }
}
