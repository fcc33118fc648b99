using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 家族成员明细列表
/// </summary>
public class ClanMemberList : ListComponent<SocietyRoleInfo>
{
}
