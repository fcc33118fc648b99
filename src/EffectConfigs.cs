/*
 * Builds an id-keyed table of fight effects on first access to Instance and maps an effect id to
 * its name, or to an empty string when the id is unknown.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class EffectConfigs
{
	private static EffectConfigs instance;

	private readonly Dictionary<int, FightEffect> fightEffects = new Dictionary<int, FightEffect>();

	public static EffectConfigs Instance
	{
		get
		{
			return instance ?? (instance = new EffectConfigs());
		}
	}

	private EffectConfigs()
	{
		FightEffectMgr fightEffectMgr = Config.getCfgData<FightEffectMgr>();
		foreach (FightEffect item in fightEffectMgr.FightEffect)
		{
			// Add throws on a repeated id.
			fightEffects.Add(item.id, item);
		}
	}

	public string GetFightEffect(int id)
	{
		FightEffect value;
		return fightEffects.TryGetValue(id, out value) ? value.name : string.Empty;
	}
}
