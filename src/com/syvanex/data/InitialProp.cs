/*
 * InitialProp rows hold a name, a type, a num and three currency amounts, and they are listed
 * under the plural InitialProps field of InitialPropsMgr.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class InitialProp
	{
		public int Id;
		public string name;
		public int type;
		public int num;
		public int gold;
		public int bloodGem;
		public int gem;
		public string icon;
		public int isTeam;
	}
	
	[Serializable]
	public class InitialPropsMgr
	{
		public IList<InitialProp> InitialProps;
	}
}
