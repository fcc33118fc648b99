using com.syvanex.society;
using com.syvanex.user;

/// <summary>
/// Viewing another player or another clan: asks the server, keeps the reply and opens the view on
/// it (ViewModal for a player, the ViewClan dialog for a clan).
/// </summary>
public static class ViewManager
{
    /// <summary>
    /// Profile of the player last viewed; ViewModal renders it.
    /// </summary>
    public static ScGetRoleInfo RoleInfo;

    /// <summary>
    /// Details of the clan last viewed; ViewClanDialog renders it.
    /// </summary>
    public static ScThirdpartySocietyInfo ClanInfo;

    public static void Initialize()
    {
        RoleInfo = null;
        ClanInfo = null;
    }

    public static void View(int roleid)
    {
        GsServer.Instance.Send(new CsGetRoleInfo(roleid));
    }

    public static void ViewClan(int clanid)
    {
        GsServer.Instance.Send(new CsRequestThirdpartySocietyInfo(clanid));
    }

    /// <summary>
    /// ViewModal renders once its fade-in ends; with no ViewModal loaded the profile is only kept.
    /// </summary>
    public static void Response(ScGetRoleInfo info)
    {
        RoleInfo = info;
        if (ViewModal.Instance != null)
        {
            ViewModal.Instance.Show();
        }
    }

    public static void Response(ScThirdpartySocietyInfo info)
    {
        ClanInfo = info;
        DialogMgr.Load("ViewClan");
    }
}
