/*
 * Holds one gift or invite candidate. Instances sort online first, then by higher rank, and
 * compare equal by roleid. The static Type and ItemId fields hold the pending gift that Set stores
 * and that the dialog's present action sends.
 */
using UnityEngine;

public class GiftPersonData : System.IComparable<GiftPersonData>
{
    public int roleid;
    public com.syvanex.user.Property prop;
    public bool online;
    public int fightType = -1;             //私聊邀战需要知道对方的战斗状态
    public static int Type;
    public static int ItemId = -1;

    public static void Set(int type, int itemid)
    {
        Type = type;
        ItemId = itemid;
    }

    public string State
    {
        get
        {
			return FriendStatus.FormStatus(online, fightType);
        }
    }

    /// 是否在线高于等级（一律按照降序排列）
    public int CompareTo (GiftPersonData other)
    {
        if (online != other.online)
        {
            return online ? -1 : 1;
        }
        else
        {
            // Negating the difference sorts by descending rank, so rank 10 against rank 5 gives -5
            // and the rank-10 entry comes first.
            return -(prop.rank - other.prop.rank);
        }
    }

    public override bool Equals (object obj)
    {
        GiftPersonData data = obj as GiftPersonData;
        if(data != null && data.roleid == roleid)
        {
            return true;
        }

        return false;
    }

    public override int GetHashCode ()
    {
        return roleid.GetHashCode();
    }
}
