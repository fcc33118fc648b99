/*
 * Binds the generic list component to ServerData items for the login server lists.
 */
using UnityEngine;

public class ServerListMgr : ListComponent<ServerData>
{
}
