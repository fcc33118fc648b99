/*
 * Defines shared event keys as static read-only IndexedString fields, each created from a string
 * equal to its own field name and grouped into account, scenario and camera sections.
 */
using UnityEngine;

public class Events
{
	  // account
	  public static readonly IndexedString LoginSuccess = "LoginSuccess";
	  public static readonly IndexedString UserSyncInfo = "UserSyncInfo";
	  
	  // scenario
	  public static readonly IndexedString LoadLevelSuccess = "LoadLevelSuccess";
		public static readonly IndexedString RangeLevelSuccess = "RangeLevelSuccess";

		// camera
		public static readonly IndexedString Sight_Light = "Sight_Light";
		public static readonly IndexedString Sight_Telescope = "Sight_Telescope";
}
