/*
 * Holds one friend or blacklist entry and gives it an ordering, an identity and a display state.
 * Entries are equal when their roleid matches, which agrees with the hash. Sorting puts online
 * entries first, then higher vipstatus, then higher rank. FormStatus picks a text id from the
 * online flag and fightType and reads it from TextPool as plain text or as a concept.
 */
using System;

using com.syvanex.friend;
using com.syvanex.user;

public class FriendStatus : IComparable<FriendStatus> {
    public Property property;
    public int roleid;
    public bool online = false;	// 是否在线
    public int fightType = 0;	// 是否组队：1组队，2助战，0没有，其他== 不组队

    public string State {
        get {
            return FormStatus(online, fightType);
        }
    }

    public int CompareTo(FriendStatus other) {
        if (online != other.online) {
            return online ? -1 : 1;
        }
        // Subtracting this value from the other one sorts in descending order: vipstatus 3 against
        // 1 gives 1 - 3 = -2, so the entry with 3 comes first.
        int compare = other.property.vipstatus - property.vipstatus;
        if (compare != 0) {
            return compare;
        }
        return other.property.rank - property.rank;
    }

    public override bool Equals(object obj) {
        FriendStatus status = obj as FriendStatus;
        return status != null && status.roleid == roleid;
    }

    public override int GetHashCode() {
        return roleid.GetHashCode();
    }

    public static string FormStatus(bool online, int fightType) {
        // An offline entry keeps the default id and plain text whatever its fightType is. An
        // online entry with an unlisted fightType takes the default branch and uses concept text.
        bool toConcept = false;
        int text = 108;
        if (online) {
            switch (fightType) {
            case 0:
                text = 107;
                break;
            case 2:
                text = 72;
                break;
            case 1:
                text = 71;
                break;
            case 5:
                toConcept = true;
                text = 76;
                break;
            case 6:
                toConcept = true;
                text = 143;
                break;
            case 7:
                toConcept = true;
                text = 172;
                break;
            case 8:
                toConcept = true;
                text = 173;
                break;
            case 9:
                toConcept = true;
                text = 174;
                break;
            default:
                toConcept = true;
                text = 88;
                break;
            }
        }

        return toConcept ? TextPool.GetConcept(text) : TextPool.Get(text);
    }
}
