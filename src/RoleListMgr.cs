/*
 * Binds the generic list component to Role items.
 */
using client.data;
using UnityEngine;

using Role = com.syvanex.data.Role;

public class RoleListMgr : ListComponent<Role> {
}
