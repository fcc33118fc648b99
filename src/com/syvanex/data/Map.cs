/*
 * Each Map row sets one map's display, minimap, scene, audio and physics values, and MapMgr lists
 * the rows.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class Map
	{
		public int id;
		public string name;
		public int order;
		public int state;
		public int minimapSwitch;
		public float miniScale;
		public float navMapOffsetX;
		public float navMapOffsetY;
		public int minimapX;
		public int minimapY;
		public string resource;
		public string scene;
		public string info;
		public int loadTime;
		public int bgAudio;
		public int stepAudio;
		public int status;
		/// <summary>
		/// gravity is the only float outside the minimap scale and nav offset fields.
		/// </summary>
		public float gravity;
		public int jumpHeight;
		/// <summary>
		/// rangeX, rangeY and rangeZ are separate int lists, and their lengths are not fixed here.
		/// </summary>
		public IList<int> rangeX;
		public IList<int> rangeY;
		public IList<int> rangeZ;
	}
	
	[Serializable]
	public class MapMgr
	{
		public IList<Map> Map;
	}
}
