/*
 * Copies per-id stats into the inherited hand fields. When preparing toggles for a warrior with a
 * positive rageSpeedPlus, a coroutine zooms the main camera and FriendMarkCamera between 45 and 95
 * degrees.
 */
using com.syvanex.data;
using System.Collections;
using UnityEngine;

public class ABiochemHand : ABaseHand
{
    private const float ZoomTime = 0.5f;

    /// <summary>
    /// Each FovTask takes the next value, and an older task stops as soon as the value changes.
    /// </summary>
    protected int fovIndex;

    public override int PrepareType
    {
        get
        {
            return 4;
        }
    }

    protected override void Synch(int id)
    {
        base.Synch(id);
        com.syvanex.data.BioProperty bioProperty = GameData.instance.GetBioProperty(id);
        // Without a record, the values set by the base Synch stay.
        if (bioProperty != null)
        {
            speed = bioProperty.atkRate;
            range = bioProperty.range;
            fanAngle = bioProperty.fanAngle;
            fireDuration = bioProperty.atkSpeed;
            takeAudio = AudioTools.FromAudio(bioProperty.takeAudio, true);
            bodyAudio = AudioTools.FromAudio(bioProperty.bodyAudio, true);
            wallAudio = AudioTools.FromAudio(bioProperty.wallAudio, true);
            fireAudio = AudioTools.FromAudio(bioProperty.fireAudio, true);
            locateRange = bioProperty.enemyDetectRange;
            rangeFireAuto = bioProperty.autoFireRange;
        }
    }

    public override void Prepare(bool enable, bool acc = false)
    {
        // Only a real change of state starts a zoom.
        if (PrepareEnabled != enable)
        {
            PrepareEnabled = enable;
            if (warrior.skillInfo != null && warrior.skillInfo.rageSpeedPlus > 0f)
            {
                StartCoroutine(FovTask(enable));
            }
        }
    }

    protected IEnumerator FovTask(bool sight)
    {
        if (UnityEngine.Camera.main == null)
        {
            yield break;
        }
        int tmpIndex = ++fovIndex;
        float fovdest = 45f + ((!sight) ? 0f : 50f);
        // Time is 0.5 s per 50 degrees left to cover: 45 to 95 takes 0.5 s, and 70 to 95 takes
        // 0.25 s. A zero duration skips the loop.
        float duration = Mathf.Abs((UnityEngine.Camera.main.fieldOfView - fovdest) * ZoomTime / 50f);
        float surplusTime = duration;
        while (tmpIndex == fovIndex && surplusTime > 0f)
        {
            if (UnityEngine.Camera.main == null)
            {
                yield break;
            }
            // Lerps from the already-moved current value while t rises from 0 toward 1, so the
            // zoom eases in.
            float fov = Mathf.Lerp(UnityEngine.Camera.main.fieldOfView, fovdest, 1f - surplusTime / duration);
            UnityEngine.Camera.main.fieldOfView = fov;
            if (Warrior.FriendMarkCamera != null)
            {
                Warrior.FriendMarkCamera.fieldOfView = fov;
            }
            yield return 0;
            surplusTime -= Time.deltaTime;
        }
        // Snaps to the target because the loop ends before t reaches 1, unless a newer task has
        // taken over.
        if (tmpIndex == fovIndex)
        {
            UnityEngine.Camera.main.fieldOfView = fovdest;
            if (Warrior.FriendMarkCamera != null)
            {
                Warrior.FriendMarkCamera.fieldOfView = fovdest;
            }
        }
    }
}
