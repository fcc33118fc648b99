/*
 * Serializable EscapeMap records, each with an int list named stage, are gathered in
 * EscapeMapMgr's single list field.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class EscapeMap
	{
		public int id;
		public IList<int> stage;
		public int werewolf_id;
		public int golden_mask;
		public int crown;
	}
	
	[Serializable]
	public class EscapeMapMgr
	{
		public IList<EscapeMap> EscapeMap;
	}
}
