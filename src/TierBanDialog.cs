/*
 * Shows the ranked-ban notice and counts down the remaining ban time from
 * FightManager.RankForbidTime, closing itself when the count reaches zero. marshal and unmarshal
 * store and restore the two label references through a ResourceHolder component, content in slot 0
 * and remain in slot 1.
 */
using UnityEngine;
using System.Collections;

public class TierBanDialog : CloseDialog, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219
{
    public const int MarshalId = 40;

    public UILabel content;

    public UILabel remain;

    public void OnShowDialog()
    {
        content.text = TextPool.Get(830);

        // Rounds up, so 3.2 seconds counts down from 4.
        int time = Mathf.CeilToInt(FightManager.RankForbidTime);

        StartCoroutine(CountTask(time));
    }

    IEnumerator CountTask(int time)
    {
        while (time > 0)
        {
            remain.text = Util.ToHHMMSS(time);
            yield return new WaitForSeconds(1);
            --time;
        }

        // The loop exits only once time is at most zero, so this branch closes the dialog; a start
        // value of zero or less closes it straight away.
        if (time < 1)
        {
            remain.text = "00:00:00";
            onClose();
        }
    }

    public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            holder = gameObject.AddComponent<ResourceHolder>();
        }
        UnityEngine.Object[] hold = new UnityEngine.Object[2];
        hold[0] = content;
        hold[1] = remain;
        holder.holdedResource = hold;
        return os;
    }

    public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();

        if (holder == null)
        {
            return os;
        }

        content = holder.holdedResource[0] as UILabel;
        remain = holder.holdedResource[1] as UILabel;

        return os;
    }
}
