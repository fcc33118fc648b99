/*
 * Knockout rows store, as strings, an Enter value and a Start value for each stage from 32 down to
 * 2, and KnockoutMgr lists the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Knockout
	{
		public int id;
		/// <summary>
		/// These fields are strings, so any parsing happens where they are read.
		/// </summary>
		public string matchFor32Enter;
		public string matchFor32Start;
		public string matchFor16Enter;
		public string matchFor16Start;
		public string matchFor8Enter;
		public string matchFor8Start;
		public string matchFor4Enter;
		public string matchFor4Start;
		public string matchFor2Enter;
		public string matchFor2Start;
	}
	
	[Serializable]
	public class KnockoutMgr
	{
		public IList<Knockout> Knockout;
	}
}
