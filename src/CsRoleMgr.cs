/*
 * Indexes every role from the config by id, maps each first- and third-person model name to its
 * asset path, and sorts the visible roles into camp and shop lists. Unlike the other managers,
 * instance stays null until InitInstance builds it. The static helpers build resource paths from a
 * role's model names and need no instance.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using com.syvanex.data;

public class CsRoleMgr
{
    #region 私有成员
    private const string UI_ROLE_PATH = "UI/Images/Role";
    private const string UI_ROLE_HEAD = "UI/Images/RoleHead";
    private const string UI_GUIDE_PATH = "UI/Images/Guide";
    public readonly Dictionary<int, Role> roles = new Dictionary<int, Role>();
    public readonly Dictionary<string, string> roleAssets = new Dictionary<string, string>();

    public readonly LinkedList<Role> humans = new LinkedList<Role>();
    public readonly LinkedList<Role> zombies = new LinkedList<Role>();
    public readonly LinkedList<Role> slaughters = new LinkedList<Role>();
    public readonly LinkedList<Role> unknowns = new LinkedList<Role>();
    public readonly LinkedList<Role> prototypes = new LinkedList<Role>();
    public readonly LinkedList<Role> shopRoles = new LinkedList<Role>();
    public readonly BetterList<int> slaughterIds = new BetterList<int>();

    private CsRoleMgr()
    {
        shopRoles.Clear();
        RoleMgr mgr = Config.getCfgData<RoleMgr>();
        foreach (var role in mgr.Role)
        {
            roles[role.id] = role;
            // Keys are the fp and tp model names, so roles sharing a model name overwrite one
            // another's entry and the last one wins; an fp of "abc" maps to "model/fpsrole/abc".
            roleAssets[role.fp] = RoleAssetPath(role, true);
            roleAssets[role.tp] = RoleAssetPath(role, false);
            // Invisible roles can still be found by id and asset name, but they appear in none of
            // the lists below.
            if (role.visible == 0) continue;
            // A role is sold in the shop if any of its three prices is positive, independent of
            // its camp.
            if (role.gem > 0 || role.bloodGem > 0 || role.gold > 0) { shopRoles.AddLast(role); }
            // Camps 1 and 2 both count as human, 3 as zombie and 5 as slaughter, and every other
            // camp value goes to unknowns.
            switch (role.camp)
            {
                case 1:
                case 2:
                    humans.AddLast(role);
                    break;
                case 3:
                    zombies.AddLast(role);
                    break;
                case 5:
                    slaughters.AddLast(role);
                    slaughterIds.Add(role.id);
                    break;
                default:
                    unknowns.AddLast(role);
                    break;
            }
        }

        // Prototypes hold humans, then zombies, then unknowns, in that order; slaughter roles are
        // left out.
        foreach (var h in humans) { prototypes.AddLast(h); }
        foreach (var z in zombies) { prototypes.AddLast(z); }
        foreach (var u in unknowns) { prototypes.AddLast(u); }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Returns null until InitInstance has run.
    /// </summary>
    public static CsRoleMgr instance { get { return mInstance; } }

    #endregion

    #region 角色

    public Role GetRoleById(int id)
    {
        Role role;
        return roles.TryGetValue(id, out role) ? role : null;
    }

    public Role GetZombie(int id, int lvl)
    {
        return null;
    }

    #endregion


    #region 图标
    public string GetIconPath(int id)
    {
        Role role;
        // Appends "_Bust" to the role icon name; an unknown id gives null.
        return roles.TryGetValue(id, out role) ? string.Format("{0}/{1}_Bust", UI_ROLE_PATH, role.icon):null;
    }

    public string GetBigBustPath(Role role)
    {
        return string.Format("{0}/Big_{1}_Bust", UI_ROLE_PATH, role.icon); ;
    }

    public string GetIconPath(Role role)
    {
        return string.Format("{0}/{1}_Bust", UI_ROLE_PATH, role.icon); ;
    }

    public string GetZombieIconPath(Role role)
    {
        return string.Format("{0}/{1}_Square", UI_ROLE_PATH, role.icon);
    }

    public string GetFullBodyPath(int id)
    {
        Role role;
        return roles.TryGetValue(id, out role) ? string.Format("{0}/{1}", UI_ROLE_PATH, role.icon) : null;
    }

    public string GetFullBodyPath(Role role)
    {
        return string.Format("{0}/{1}", UI_ROLE_PATH, role.icon);
    }

    public string GetHeadPath(int id)
    {
        Role role = GetRoleById(id);
        // GetRoleById returns null for an unknown id, so reading role.icon then throws
        // NullReferenceException instead of returning null like GetIconPath does.
        return string.Format("{0}/{1}", UI_ROLE_HEAD, role.icon);
    }

    public string GetGuidePath(string name)
    {
        return string.Format("{0}/{1}", UI_GUIDE_PATH, name);
    }
    #endregion


    private static CsRoleMgr mInstance;



    /// <summary>
    /// Each call builds a new manager from the config and replaces the previous instance.
    /// </summary>
    public static void InitInstance()
    {
        mInstance=new CsRoleMgr();
    }

    #region 资源
    public static string RoleAssetPath(Role role, bool fps)
    {
        // When fps is true the path uses the first-person model name under model/fpsrole;
        // otherwise it uses the third-person name under model/tps.
        return fps ? new StringBuilder("model/fpsrole/").Append(role.fp).ToString() : new StringBuilder("model/tps/").Append(role.tp).ToString();
    }

    #endregion

    #region Dynamic Path

    private static List<string> animPaths;

    public static string AnimAssetPath(Role role)
    {
        // Third-person names that start with "CH_W" use the W animation folder, and all others use
        // M; AnimPaths lists exactly these two folders.
        return role.tp.StartsWith("CH_W") ? "model/tpsAnim/W" : "model/tpsAnim/M";
    }

    public static string DeadSource(Role role)
    {
        // A tp name of "X" gives "model/death/XDeath".
        return new StringBuilder("model/death/").Append(role.tp).Append("Death").ToString();
    }

    public static List<string> AnimPaths
    {
        get
        {
            // The list is created on first access and the same instance is returned afterwards, so
            // changes made by callers persist.
            if (animPaths == null)
            {
                animPaths = new List<string>();
                animPaths.Add("model/tpsAnim/W");
                animPaths.Add("model/tpsAnim/M");
            }

            return animPaths;
        }
    }

    #endregion
}
