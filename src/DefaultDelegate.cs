/*
 * Fallback delegate with no external SDK. Login resets game status and loads the Login scene.
 * Credentials come from GlobalConfigs, with "$cyyd" appended to form uin, and purchases do
 * nothing.
 */
using UnityEngine;

public class DefaultDelegate : ThirdPartyDelegate
{
    public override void DoLogin()
    {
        ClearGameStatus();
        LevelLoader.Instance.LoadLevel("Login"); 
    }

    public override string password
    {
        get { return GlobalConfigs.Password; }
    }

    public override string uin
    {
        get { return GlobalConfigs.UserName + "$cyyd"; }
    }

    public override string UserName
    {
        get { return GlobalConfigs.UserName; }
    }


    public override AccountType accountType
    {
        get { return AccountType.TYPE1; }
    }


    public override string PlatForm
    {
        get { return "Default"; }
    }

    public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId) { }

    public override int PlayerCenterType
    {
        get { return 0; }
    }

    public override string ForceUpdateUrl
    {
        get { return ResourceSite + "/forceup/pc"; }
    }

    public override string ResourceSite
    {
        // When the RESOURCE_SITE environment variable is set, it replaces the built-in site, and
        // ForceUpdateUrl appends "/forceup/pc" to whichever site is used.
        get { return System.Environment.GetEnvironmentVariable("RESOURCE_SITE") ?? "http://cdn.mobile-host.example/usa/android6";
		}
    }

}
