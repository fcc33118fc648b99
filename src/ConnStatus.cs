/// <summary>
/// Values of the friend status (ScFriendStatus.ONLINE is 0).
/// </summary>
public enum ConnStatus
{
    OnLine = 0,
}
