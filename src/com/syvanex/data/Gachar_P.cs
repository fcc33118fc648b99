/*
 * Declares GachaRP, which pairs a name with an rPoint value, and GachaRPMgr, which lists those
 * records.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class GachaRP
	{
		public int id;
		public int rPoint;
		public string name;
	}
	
	[Serializable]
	public class GachaRPMgr
	{
		public IList<GachaRP> GachaRP;
	}
}
