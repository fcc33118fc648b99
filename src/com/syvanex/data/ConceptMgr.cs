/*
 * Declares concept rows, each an id and a name, and their list.
 */
namespace com.syvanex.data {
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class Concept {
		public int id;
		public string name;
	}
	
	[Serializable]
	public class ConceptMgr {
		public IList<Concept> Concept;
	}
}
