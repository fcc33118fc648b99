/*
 * Shows the player's champion-cup record from `CoffeeSportMgr.RoleChampionCups`: join counts and
 * cup counts for keys 1 and 2, plus a combined figure from two negative keys. If no cup data is
 * loaded, the labels keep their previous text. It marshals only scene references, storing its five
 * labels in a `ResourceHolder` in a fixed order and restoring them by the same indices, while
 * leaving the stream untouched.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.io;
using com.syvanex.fight;
using com.syvanex.user;

public class CupPanel : TPanel, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public UILabel gamegold;
    public UILabel gamesilver;
    public UILabel gamerise;
    public UILabel cupgold;
    public UILabel cupsilver;
    public new const int MarshalId = 29;

    public override IEnumerator Render()
    {
        ScRoleChampionCupInfo cups = CoffeeSportMgr.RoleChampionCups;
        if (cups != null)
        {
            gamegold.text = cups.jointimes.GetString(1);
            gamesilver.text = cups.jointimes.GetString(2);
            // This label is the sum of the values stored under keys -1 and -2, e.g. 4 and 3 show
            // as "7"; it is formatted with invariant culture so digits do not depend on the device
            // locale.
            gamerise.text = (cups.jointimes.GetValue(-1) + cups.jointimes.GetValue(-2)).ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Cup counts use the same keys as the join counts above: 1 for the gold label and 2
            // for the silver label.
            cupgold.text = cups.cupnum.GetString(1);
            cupsilver.text = cups.cupnum.GetString(2);
        }
        yield break;
    }

    public new OctetsStream marshal(OctetsStream os)
    {
        var resource = GetComponent<ResourceHolder>();
        if (resource == null)
        {
            resource = gameObject.AddComponent<ResourceHolder>();
        }
        // Slots 0 to 4 follow the field order, and `unmarshal` casts them back by the same index,
        // so both sides must change together.
        resource.holdedResource = new UnityEngine.Object[5];
        resource.holdedResource[0] = gamegold;
        resource.holdedResource[1] = gamesilver;
        resource.holdedResource[2] = gamerise;
        resource.holdedResource[3] = cupgold;
        resource.holdedResource[4] = cupsilver;
        return os;
    }

    public new OctetsStream unmarshal(OctetsStream os)
    {
        var resource = GetComponent<ResourceHolder>();
        if (resource == null)
        {
            // Without a holder the labels keep their current references.
            return os;
        }
        gamegold = (UILabel)resource.holdedResource[0];
        gamesilver = (UILabel)resource.holdedResource[1];
        gamerise = (UILabel)resource.holdedResource[2];
        cupgold = (UILabel)resource.holdedResource[3];
        cupsilver = (UILabel)resource.holdedResource[4];
        return os;
    }
}
