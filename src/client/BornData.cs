/*
 * Carries one combatant's spawn snapshot: identity, position and rotation, health, armor,
 * equipment and attachments. PlayerData.Apply copies it field by field into a PlayerData.
 */
using UnityEngine;
using System.Collections.Generic;

namespace client
{
	public class BornData
	{
		public int roleid;
		public Vector3 pos;
		public Quaternion quat;
		public int actorid;
		public float hpmax, hp;
        public int acmax, ac;
        public int sapihp, stars;
		public Dictionary<int,int> equipmap;
        /// <summary>
        /// The default of -1 means no reserve count was given; PlayerData.FillAmmoAll then derives
        /// reserves from the gun data.
        /// </summary>
        public int mainbullet = -1, minorbullet = -1;
        public Dictionary<int, List<int>> components = new Dictionary<int, List<int>>();
		public int targetid;//目标玩家
		public int attackaim;//攻击目标;
		public int monsterid;
		public int bosstype;
		public int hpShield;
		public int side;
		public string name;
        public int rank, head, vip, propid;

		public BornData ()
		{
		}

		/// <summary>
		/// 坐标转向
		/// </summary>
		/// <param name="trans">Trans.</param>
		public void Transform (Transform trans)
		{
			pos = trans.position;
			quat = trans.rotation;
		}
	}
}
