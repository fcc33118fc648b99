/// <summary>
/// Holds one room-list entry: assigning status fills the flat fields from that room status, entries
/// sort by free seats, and equality and hashing use roomid alone.
/// </summary>
public class RoomItemData : System.IComparable<RoomItemData>
{
  private com.syvanex.fight.RoomStatus mStatus;
  public int roomid;
  public int line;
  public int levelid;
  public int autoBalance;
  public int memberCount;
  public string owner;
  public int map;
  public int playerLimit;
  public bool canJoin;
  public int rank;
  public bool locked;

  public com.syvanex.fight.RoomStatus status
  {
    get
    {
      return this.mStatus;
    }
    set
    {
      this.mStatus = value;
      this.levelid = value.roominfo.levelid;
      // autoBalance receives the whole flags value, while canJoin and locked each test a single
      // bit of it.
      this.autoBalance = value.roominfo.flags;
      this.memberCount = value.memberscount;
      this.owner = value.owner.name;
      this.rank = value.owner.rank;
      this.canJoin = (value.roominfo.flags & com.syvanex.room.RoomInfo.FLAG_JOINABLE_WHILE_PLAYING) > 0;
      this.locked = (value.roominfo.flags & com.syvanex.room.RoomInfo.FLAG_PASSWORD) > 0;
    }
  }

  public int CompareTo(RoomItemData other)
  {
    // Free seats come from status.roominfo.playerlimits minus memberCount, so both entries need
    // status set first. Full rooms (0 free) sort last; otherwise fewer free seats come first, e.g.
    // 2 against 5 gives -3.
    int num1 = other.status.roominfo.playerlimits - other.memberCount;
    int num2 = this.status.roominfo.playerlimits - this.memberCount;
    if (num2 == num1)
      return 0;
    if (num2 == 0)
      return 1;
    if (num1 == 0)
      return -1;
    return num2 - num1;
  }

  public override bool Equals(object obj)
  {
    RoomItemData roomItemData = obj as RoomItemData;
    if (roomItemData != null)
      return roomItemData.roomid == this.roomid;
    return false;
  }

  public override int GetHashCode()
  {
    return this.roomid.GetHashCode();
  }
}
