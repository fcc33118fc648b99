/*
 * Loads the clan icon and clan flag tables once through a lazily created singleton and looks
 * entries up by id with a linear search. An unknown id logs an error and falls back to a default
 * entry, so the path builders always produce a string.
 */
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using UnityEngine;

public class CsGuildMgr
{
    private const string UI_CLAN_ICON_PATH = "UI/Images/Icon/ClanIcon";
    public readonly LinkedList<ClanIcon> mIcons = new LinkedList<ClanIcon>();
    public List<ClanFlag> mFalgs;
    private static CsGuildMgr mInstance;

    public static CsGuildMgr instance
    {
        get
        {
            return mInstance ?? (mInstance = new CsGuildMgr());
        }
    }

    private CsGuildMgr()
    {
        ClanIconMgr iconMgr = Config.getCfgData<ClanIconMgr>();
        foreach (var icon in iconMgr.ClanIcon)
        {
            // AddFirst stores the icons in reverse config order, so the fallback mIcons.First is
            // the last icon in the table.
            mIcons.AddFirst(icon);
        }
        // The cast succeeds only if the config table really is a List<ClanFlag>; any other IList
        // implementation throws InvalidCastException here.
        mFalgs = (List<ClanFlag>)Config.getCfgData<ClanFlagMgr>().ClanFlag;
    }

    /// <summary>
    /// An unknown id logs an error and returns the fallback icon; if the list is empty, First is
    /// null and reading its Value throws.
    /// </summary>
    public ClanIcon GetIcon(int id)
    {
        ClanIcon result = mIcons.FirstOrDefault((ClanIcon icon) => { return id == icon.id; });
        if (result == null)
        {
            Debug.LogError("wrong icon id : " + id);
            return mIcons.First.Value;
        }
        return result;
    }

    public ClanFlag GetFlag(int id)
    {
        ClanFlag result = mFalgs.FirstOrDefault((ClanFlag flag) => { return id == flag.id; });
        if (result == null)
        {
            Debug.LogError("wrong flag id : " + id);
            // The flag fallback is the first flag in config order, unlike the icon fallback, which
            // comes from the reversed list.
            return mFalgs[0];
        }
        return result;

    }

    public LinkedList<ClanIcon> GetClanIcons()
    {
        return mIcons;
    }
    #region 资源
    public string GetIconPath(int id)
    {
        // Because GetIcon never returns null for a non-empty table, an unknown id still yields a
        // path, pointing at the fallback icon.
        return string.Format("{0}/{1}", UI_CLAN_ICON_PATH, GetIcon(id).icon);
    }

    public string GetFlagPath(int id)
    {
        return string.Format("{0}/{1}", UI_CLAN_ICON_PATH, GetFlag(id).icon);
    }
    #endregion
}
