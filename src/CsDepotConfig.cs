/*
 * Loads equipment filters keyed by name and ammo groups keyed by tab once, on first access to
 * instance, and answers equipment position and ammo mode lookups from them.
 */
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.gclient;

public class CsDepotConfig
{
    /// <summary>
    /// Public and mutable, and a duplicate name or tab keeps the last row read.
    /// </summary>
    public Dictionary<string, EquipFilter> equipFilters = new Dictionary<string, EquipFilter>();
    public Dictionary<string, AmmoGroup> ammoGroup = new Dictionary<string, AmmoGroup>();

    private static CsDepotConfig mInstance;
    private CsDepotConfig()
    {
        EquipFilterMgr filterConfig = Config.getCfgData<EquipFilterMgr>();
        foreach (EquipFilter filter in filterConfig.EquipFilter)
        {
            equipFilters[filter.name] = filter;
        }

        AmmoGroupMgr groupConfig = Config.getCfgData<AmmoGroupMgr>();
        foreach (AmmoGroup group in groupConfig.AmmoGroup)
        {
            ammoGroup[group.tab] = group;
        }
    }


    public static CsDepotConfig instance
    {
        get
        {
            return mInstance ?? (mInstance = new CsDepotConfig());
        }
    }

    public int GetEquipPos(string name)
    {
        // Indexes directly, so an unknown name throws KeyNotFoundException rather than returning a
        // default.
        return equipFilters[name].position;
    }

    public int GetAmmoModeType(string tab)
    {
        AmmoGroup bean;
        // Unknown tabs yield 0.
        return ammoGroup.TryGetValue(tab, out bean) ? bean.id : 0;
    }
}
