/*
 * GlobalConfigMgr holds a single GlobalConfig object, not a list, and the font settings are nested
 * inside it as two small types.
 */
using System;
using UnityEngine;

namespace com.syvanex.data
{
	/// <summary>
	/// SocialSettings and GameUISettings have the same two fields but are distinct types, so
	/// neither can stand in for the other.
	/// </summary>
	[Serializable]
	public class SocialSettings
	{
		public string FontFace;
		public int FontSize;
    }

    [Serializable]
    public class GameUISettings
    {
        public string FontFace;
        public int FontSize;
    }

    [Serializable]
	public class GlobalConfig
	{
		public int maxRoom;
		public int endPlayerCount;
		public SocialSettings SocialSettings;
        public GameUISettings GameUISettings;
		/// <summary>
		/// The week-card and month-card values are each a separate field for a given count or
		/// currency.
		/// </summary>
		public int numNoWeekCard;
		public int honorNoWeekCard;
		public int goldNoWeekCard;
		public int honorNoMonthCard;
		public int honorInMonthCard;
		public int goldNoMonthCard;
		public int goldInMonthCard;
		/// <summary>
		/// There are four separate pve level id fields, one for each name in the field suffix.
		/// </summary>
		public int pveLevelIdSimple;
		public int pveLevelIdGeneral;
		public int pveLevelIdTrouble;
		public int pveLevelIdEndless;
		public int tryPropHitDis;
	}
	
	[Serializable]
	public class GlobalConfigMgr
	{
		public GlobalConfig GlobalConfig;
	}
}
