/*
 * Launcher rows reuse several Gun field names, such as actType, shootType and the retract fields,
 * and LauncherMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Launcher
	{
		public int id;
		public int actType;
		public int shootType;
		public int shootFreq;
		public float launchTime;
		public int launchSpeed;
		public int fillTime;
		public float missileScale;
		public float boostY;
		public float fireIdle;
		public float retract;
		public float retractMax;
		public int retractSpeed;
		public float retractRecover;
		public float retractKeep;
		/// <summary>
		/// cameraJumpY is an int here, whereas Gun declares cameraJumpY as a float.
		/// </summary>
		public int cameraJumpY;
		public float recoveryTime;
	}
	
	[Serializable]
	public class LauncherMgr
	{
		public IList<Launcher> Launcher;
	}
}
