/*
 * Concrete FriendStatus list component that FriendRequestList finds among its children.
 */
using UnityEngine;

public class FriendRequestListMgr : ListComponent<FriendStatus>
{
}
