/*
 * MapStage rows hold out, stay and cage areas, each given as pos, size and dir lists, plus item
 * lists and timings, and no Mgr class wraps them.
 */
using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	[Serializable]
	public class MapStage
	{
		public int id;
		public string name;
		/// <summary>
		/// Positions and sizes are float lists and directions are int lists, and none of them has a
		/// fixed length here.
		/// </summary>
		public IList<float> out_pos;
		public IList<float> out_size;
		public IList<int> out_dir;
		public IList<float> stay_pos;
		public IList<float> stay_size;
		public IList<int> stay_dir;
		public IList<float> cage_pos;
		public IList<float> cage_size;
		public IList<int> cage_dir;
		public string cage_door;
		public IList<int> staItems;
		public IList<int> dynItems;
		public int time_door_open;
		public int time_run;
		public int death_time;
		public int exc_time;
		public int rand2;
		public int rand3;
		public string time_fx;
	}
}
