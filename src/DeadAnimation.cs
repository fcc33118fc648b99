/*
 * Plays a warrior's death. Play works out the killer's horizontal direction, decides which way the
 * body falls and hands the pose to Level.Instance.PlayDeadAnimation; for the local user it also
 * starts a camera coroutine. The coroutine tilts the camera down and pulls the warrior's transform
 * back. Outside PvE it then flies to a spot near a living killer within 100 units, shows the
 * target panel and follows the killer. deadIndex acts as a run token: each coroutine takes a new
 * value and quits once it changes, and Stop resets it, stops coroutines and hides the panel.
 */
using UnityEngine;
using System.Collections;
using client;
using client.data;
using System.Reflection;

public class DeadAnimation : MonoBehaviour
{
    const float FPTimeOrient = 0.25f;
    const float FPTimeStay = 1f;
    const float TPSpeedOrient = 50f;
    const float TPTimeStay = 1.0f;

    const float Offset_Y = 0.6f;
    const float Offset_Z = 3f;
	const float TP_Pitch = 10f;

    int killType;
    int attackId;

    Warrior warrior;
    Transform cacheTrans;

    float OffsetY
    {
        get
        {
            // Raises the killer-cam by how far the current eye height sits below the standing eye
            // height; for example, EyeStand 1.6 and EyeHeight 1.0 give 0.6 + 0.6 = 1.2.
            return Offset_Y + warrior.EyeStand - warrior.EyeHeight;
        }
    }

    public void Awake()
    {
        this.warrior = GetComponent<Warrior>();
        this.cacheTrans = transform;
    }

    public static void Warmup()
    {
        // Obtaining the native function pointer makes the runtime compile Play ahead of its first
        // real call.
        typeof(DeadAnimation).GetMethod("Play").MethodHandle.GetFunctionPointer();
    }

    public void Play(int attacker, int killtype)
    {
        attackId = attacker;
        killType = killtype;

        if (warrior != null && !warrior.alive)
        {
            PlayerData playerData = DataPool.GetPlayerData(warrior.roleid);
            if (playerData != null)
            {
                Vector3 killerDir = Vector3.forward;
                Warrior player = ClientManager.GetPlayer(attackId);
                // Keeps the forward default when the killer is unknown or is the victim's own
                // actor; otherwise the direction points from killer to victim, flattened to the
                // ground plane.
                if (player != null && playerData.actorid != attacker)
                {
                    killerDir = cacheTrans.position - player.ViewPosition;
                    killerDir.y = 0;
                    killerDir.Normalize();
                }

                // Observers always get a front fall.
                bool isFront = warrior.observe || IsDieFront(killerDir, warrior.isUser);
                Quaternion quaternion = GetQuateration(warrior.isUser);

                Level.Instance.PlayDeadAnimation(playerData, cacheTrans.position, quaternion, isFront, killType);
                
                if (warrior.isUser)
                {
                    StartCoroutine(FPDeadTask(killerDir, !client.DataPool.IsPvEMode));
                }
            }
        }
    }

    int deadIndex = 0;

    public void Stop()
    {
        StopAllCoroutines();
        deadIndex = 0;
        if (TargetPanel.Instance != null)
        {
            TargetPanel.Instance.Hide();
        }
    }

    private bool IsDieFront(Vector3 killerDir, bool fps)
    {
        // True when the killer-to-victim direction is within 90 degrees of the victim's facing,
        // which is the case when the killer stands behind; first person uses the LOD camera's
        // facing.
        if (Vector3.Angle(killerDir, fps ? Lod.LodCamera.transform.forward : cacheTrans.forward) < 90)
        {
            return true;
        }
        return false;
    }

    Quaternion GetQuateration(bool fps)
    {
        if (fps)
        {
            Vector3 euler = Camera.main.transform.eulerAngles;
            // Keeps only the camera's yaw so the body stays upright.
            euler.z = euler.x = 0f;
            return Quaternion.Euler(euler);
        }

        return cacheTrans.rotation;
    }

    IEnumerator FPDeadTask(Vector3 killerDir, bool focusing = true)
    {
        int tmpIndex = ++this.deadIndex;

        Transform cameraTrans = Camera.main.transform;
        if (cameraTrans != null)
        {
            float offsetY = OffsetY;

            // Looks down and along the killer direction; for example, killerDir (0,0,1) gives
            // (0,-2,3).
            Vector3 dir = Vector3.down * 2 + killerDir * 3;
            Quaternion rot = Quaternion.LookRotation(dir);
            cameraTrans.rotation = rot;

            dir = cameraTrans.forward;
            Vector3 reverse = -dir;
            Vector3 fromPos = cacheTrans.position;
            // Pulls back 4 units opposite the new view over FPTimeOrient seconds; Lerp clamps the
            // last frame's ratio if it goes above 1.
            Vector3 destPos = fromPos + reverse * 4;
            float startTime = Time.time;
            float stopTime = startTime + FPTimeOrient;
            while (tmpIndex == this.deadIndex && Time.time < stopTime)
            {
                yield return 0;

                cameraTrans.rotation = rot;
                cacheTrans.position = Vector3.Lerp(fromPos, destPos, (Time.time - startTime) / FPTimeOrient);
            }

            if (tmpIndex == this.deadIndex)
            {
                yield return new WaitForSeconds(FPTimeStay);

                // focusing is false in PvE, so the killer-cam is skipped there.
                if (tmpIndex == this.deadIndex && focusing)
                {
                    Warrior killer = ClientManager.GetPlayer(attackId);
                    if (killer == null || !killer.alive)
                    {
                        yield break;
                    }
                    Transform killerTrans = killer.transform;

                    if (Vector3.Distance(cacheTrans.position, killerTrans.position) < 100)
                    {
                        killerDir = killerTrans.forward;
                        dir = -Vector3.up * offsetY - killerDir * Offset_Z;
                        // Subtracting dir puts the camera 3 units in front of the killer and
                        // offsetY above, looking back at them and pitched down a further 10
                        // degrees.
                        destPos = killerTrans.position - dir;
                        fromPos = cacheTrans.position;
                        Quaternion fromQuat = cameraTrans.rotation;
                        Quaternion destQuat = Quaternion.LookRotation(dir) * Quaternion.Euler(TP_Pitch, 0, 0);
                        float dis = Vector3.Distance(destPos, cacheTrans.position);
                        // Slide speed is fixed, so time scales with distance: 25 units takes 0.5
                        // seconds, and a zero distance skips the loop.
                        float slideTime = dis / TPSpeedOrient;
                        startTime = Time.time;
                        stopTime = startTime + slideTime;
                        while (tmpIndex == this.deadIndex && Time.time < stopTime)
                        {
                            yield return 0;
                            float lerp = (Time.time - startTime) / slideTime;
                            cacheTrans.position = Vector3.Lerp(fromPos, destPos, lerp);
                            cameraTrans.rotation = Quaternion.Lerp(fromQuat, destQuat, lerp);
                        }

                        TargetPanel.ShowByRoleId(this.attackId);
                        startTime = Time.time;
                        stopTime = startTime + FPTimeStay;
                        while (tmpIndex == this.deadIndex && Time.time < stopTime)
                        {
                            yield return 0;

                            // Recomputed every frame so the camera follows the killer as they move
                            // and turn.
                            killerDir = killerTrans.forward;
                            dir = -Vector3.up * offsetY - killerDir * Offset_Z;
                            cacheTrans.position = killerTrans.position - dir;

                            cameraTrans.rotation = Quaternion.LookRotation(dir) * Quaternion.Euler(TP_Pitch, 0, 0);
                        }
                        yield return new WaitForSeconds(FPTimeStay);

                        if (TargetPanel.Instance != null)
                        {
                            TargetPanel.Instance.Hide();
                        }
                    }
                }
            }
        }
    }
}
