/*
 * Serializable preload config holding two lists: shader name strings and Prefab records.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable] 
	public class PreloadConfigMgr				//预加载配置表
	{
		public IList<string> Shader;
		public IList<Prefab> Prefab;

	}

}
