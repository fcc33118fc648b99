/*
 * Describes one society as a flat message: identity and text fields, the owner, the level, five
 * role tables that each map an int key to a name, then score, contribution, creation time, member
 * count and capacity. marshal writes every field in declaration order, with strings under the
 * utf-16 encoding and each table as a compact count followed by key/value pairs. unmarshal reads
 * the same sequence back into the dictionaries created by the default constructor. The received
 * message goes to SocietyManager.Response, and the nested Factory supplies the blank instance that
 * decoding fills.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	/*
	id:帮派id
	icon:帮派图标id
	name:名字
	notice:公告
	owner:帮主
	ownername:帮主名字
	level:级别
	assistant:(战斗队长)职位id对应玩家名字
	secretary:(战略队长)职位id对应玩家名字
	commander:(指挥官)职位id对应玩家名字
	monitor:(监察理事)职位id对应玩家名字
	diplomacy:(外交理事)职位id对应玩家名字
	score:总战力
	createtime:创建时间
	membercount:成员数量
	capacity:成员容量
	*/
	public class ScSocietyInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310726;
		/// <summary>
		/// Seven role codes, from 0 for ADMIN_CAPTAIN up to 6 for ADMIN_MEMBER, each one apart.
		/// </summary>
		public const int ADMIN_CAPTAIN = 0;
		public const int ADMIN_ASSISTANT = 1;
		public const int ADMIN_SECRETARY = 2;
		public const int ADMIN_COMMANDER = 3;
		public const int ADMIN_MONITOR = 4;
		public const int ADMIN_DIPLOMACY = 5;
		public const int ADMIN_MEMBER = 6;
		public int id;
		public int icon;
		/// <summary>
		/// The third int on the wire, right after icon and before name.
		/// </summary>
		public int flag;
		public string name;
		public string notice;
		public int owner;
		public string ownername;
		public int level;
		/// <summary>
		/// Each of the five role tables maps an int key to a player name. A key can appear only
		/// once per table, because unmarshal fills them with Dictionary.Add.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, System.String> assistant;
		public System.Collections.Generic.Dictionary<int, System.String> secretary;
		public System.Collections.Generic.Dictionary<int, System.String> commander;
		public System.Collections.Generic.Dictionary<int, System.String> monitor;
		public System.Collections.Generic.Dictionary<int, System.String> diplomacy;
		public int score;
		/// <summary>
		/// selfcontri sits between score and createtime on the wire.
		/// </summary>
		public int selfcontri;
		public int createtime;
		public int membercount;
		public   int capacity;

		public ScSocietyInfo()
		{
			// Strings start empty and all five tables are created up front, so Equals, GetHashCode
			// and ToString can call members on them and unmarshal can add to them.
			name = string.Empty;
			notice = string.Empty;
			ownername = string.Empty;
			assistant = new System.Collections.Generic.Dictionary<int,System.String>();
			secretary = new System.Collections.Generic.Dictionary<int,System.String>();
			commander = new System.Collections.Generic.Dictionary<int,System.String>();
			monitor = new System.Collections.Generic.Dictionary<int,System.String>();
			diplomacy = new System.Collections.Generic.Dictionary<int,System.String>();
		}

		/// <summary>
		/// Takes eighteen values in declaration order and stores the dictionaries by reference, so
		/// the caller's tables are shared with this message.
		/// </summary>
		public ScSocietyInfo(int _id_, int _icon_, int _flag_, string _name_, string _notice_, int _owner_, string _ownername_, int _level_, System.Collections.Generic.Dictionary<int, System.String> _assistant_, System.Collections.Generic.Dictionary<int, System.String> _secretary_, System.Collections.Generic.Dictionary<int, System.String> _commander_, System.Collections.Generic.Dictionary<int, System.String> _monitor_, System.Collections.Generic.Dictionary<int, System.String> _diplomacy_, int _score_, int _selfcontri_, int _createtime_, int _membercount_, int _capacity_)
		{
			this.id = _id_;
			this.icon = _icon_;
			this.flag = _flag_;
			this.name = _name_;
			this.notice = _notice_;
			this.owner = _owner_;
			this.ownername = _ownername_;
			this.level = _level_;
			this.assistant = _assistant_;
			this.secretary = _secretary_;
			this.commander = _commander_;
			this.monitor = _monitor_;
			this.diplomacy = _diplomacy_;
			this.score = _score_;
			this.selfcontri = _selfcontri_;
			this.createtime = _createtime_;
			this.membercount = _membercount_;
			this.capacity = _capacity_;
		}

		protected override void process()
        {
			// protocol handle
			SocietyManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Returns true without looking at any field or table entry.
		/// </summary>
		public bool _validator_()
		{
			return true
			;
		}


		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.id);
			_os_.marshal(this.icon);
			_os_.marshal(this.flag);
			// Strings are written under the utf-16 encoding name, and unmarshal reads them back
			// with the same one.
			_os_.marshal(this.name, "utf-16");
			_os_.marshal(this.notice, "utf-16");
			_os_.marshal(this.owner);
			_os_.marshal(this.ownername, "utf-16");
			_os_.marshal(this.level);
			// Each table goes out as its entry count followed by its key/value pairs: a table with
			// 2 entries writes count 2, then key, name, key, name.
			_os_.compact_uint32(assistant.Count);
			// Pairs follow the dictionary's own enumeration order. The reader does not rely on
			// that order because it only adds by key.
			foreach (System.Collections.Generic.KeyValuePair<int, System.String> _e_ in assistant)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value, "utf-16");
			}
			_os_.compact_uint32(secretary.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, System.String> _e_ in secretary)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value, "utf-16");
			}
			_os_.compact_uint32(commander.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, System.String> _e_ in commander)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value, "utf-16");
			}
			_os_.compact_uint32(monitor.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, System.String> _e_ in monitor)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value, "utf-16");
			}
			_os_.compact_uint32(diplomacy.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, System.String> _e_ in diplomacy)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value, "utf-16");
			}
			// The five trailing ints come after the last table, in the same order unmarshal reads
			// them.
			_os_.marshal(this.score);
			_os_.marshal(this.selfcontri);
			_os_.marshal(this.createtime);
			_os_.marshal(this.membercount);
			_os_.marshal(this.capacity);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.icon = _os_.unmarshal_int();
			this.flag = _os_.unmarshal_int();
			this.name = _os_.unmarshal_String("utf-16");
			this.notice = _os_.unmarshal_String("utf-16");
			this.owner = _os_.unmarshal_int();
			this.ownername = _os_.unmarshal_String("utf-16");
			this.level = _os_.unmarshal_int();
			{
				// Reads this table's count and then that many key/name pairs; a count of 0 leaves
				// the table unchanged.
				int size = _os_.uncompact_uint32();
				for (; size > 0; --size)
				{
					int _k_ = _os_.unmarshal_int();
					System.String _v_ = _os_.unmarshal_String("utf-16");
					// Dictionary.Add throws ArgumentException if the stream repeats a key, or if
					// the table already held that key from an earlier decode into this instance.
					assistant.Add(_k_, _v_);
				}
			}
			{
				int size = _os_.uncompact_uint32();
				for (; size > 0; --size)
				{
					int _k_ = _os_.unmarshal_int();
					System.String _v_ = _os_.unmarshal_String("utf-16");
					secretary.Add(_k_, _v_);
				}
			}
			{
				int size = _os_.uncompact_uint32();
				for (; size > 0; --size)
				{
					int _k_ = _os_.unmarshal_int();
					System.String _v_ = _os_.unmarshal_String("utf-16");
					commander.Add(_k_, _v_);
				}
			}
			{
				int size = _os_.uncompact_uint32();
				for (; size > 0; --size)
				{
					int _k_ = _os_.unmarshal_int();
					System.String _v_ = _os_.unmarshal_String("utf-16");
					monitor.Add(_k_, _v_);
				}
			}
			{
				// Same count-then-pairs layout as assistant. The five blocks must keep the order
				// assistant, secretary, commander, monitor, diplomacy to match marshal.
				int size = _os_.uncompact_uint32();
				for (; size > 0; --size)
				{
					int _k_ = _os_.unmarshal_int();
					System.String _v_ = _os_.unmarshal_String("utf-16");
					diplomacy.Add(_k_, _v_);
				}
			}
			// The trailing ints are read only after all five tables, mirroring marshal. Any change
			// to the table layout shifts every value below.
			this.score = _os_.unmarshal_int();
			this.selfcontri = _os_.unmarshal_int();
			this.createtime = _os_.unmarshal_int();
			this.membercount = _os_.unmarshal_int();
			this.capacity = _os_.unmarshal_int();
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSocietyInfo)
			{
				ScSocietyInfo _o_ = (ScSocietyInfo)_o1_;
				if (this.id != _o_.id) return false;
				if (this.icon != _o_.icon) return false;
				if (this.flag != _o_.flag) return false;
				// String fields are compared by content, and this instance's name, notice and
				// ownername must not be null here.
				if (!this.name.Equals(_o_.name)) return false;
				if (!this.notice.Equals(_o_.notice)) return false;
				if (this.owner != _o_.owner) return false;
				if (!this.ownername.Equals(_o_.ownername)) return false;
				if (this.level != _o_.level) return false;
				if (!this.assistant.Equals(_o_.assistant)) return false;
				if (!this.secretary.Equals(_o_.secretary)) return false;
				if (!this.commander.Equals(_o_.commander)) return false;
				if (!this.monitor.Equals(_o_.monitor)) return false;
				if (!this.diplomacy.Equals(_o_.diplomacy)) return false;
				if (this.score != _o_.score) return false;
				if (this.selfcontri != _o_.selfcontri) return false;
				if (this.createtime != _o_.createtime) return false;
				if (this.membercount != _o_.membercount) return false;
				if (this.capacity != _o_.capacity) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.id;
			__h__ += this.icon;
			__h__ += this.flag;
			// Adds the hash of every field into one int; the strings contribute hashes based on
			// their content.
			__h__ += this.name.GetHashCode();
			__h__ += this.notice.GetHashCode();
			__h__ += this.owner;
			__h__ += this.ownername.GetHashCode();
			__h__ += this.level;
			__h__ += this.assistant.GetHashCode();
			__h__ += this.secretary.GetHashCode();
			__h__ += this.commander.GetHashCode();
			__h__ += this.monitor.GetHashCode();
			__h__ += this.diplomacy.GetHashCode();
			__h__ += this.score;
			__h__ += this.selfcontri;
			__h__ += this.createtime;
			__h__ += this.membercount;
			__h__ += this.capacity;
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(id).Append(",");
			__sb__.Append(icon).Append(",");
			__sb__.Append(flag).Append(",");
			// Strings are logged only as T plus their length: a name "Iron" followed by an empty
			// notice appears as "T4,T0,".
			__sb__.Append("T").Append(this.name.Length).Append(",");
			__sb__.Append("T").Append(this.notice.Length).Append(",");
			__sb__.Append(owner).Append(",");
			__sb__.Append("T").Append(this.ownername.Length).Append(",");
			__sb__.Append(level).Append(",");
			// Tables are appended through their own ToString, not entry by entry.
			__sb__.Append(assistant).Append(",");
			__sb__.Append(secretary).Append(",");
			__sb__.Append(commander).Append(",");
			__sb__.Append(monitor).Append(",");
			__sb__.Append(diplomacy).Append(",");
			__sb__.Append(score).Append(",");
			__sb__.Append(selfcontri).Append(",");
			__sb__.Append(createtime).Append(",");
			__sb__.Append(membercount).Append(",");
			__sb__.Append(capacity).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				// Returns an instance from the default constructor, whose empty tables and strings
				// unmarshal can fill.
				return new ScSocietyInfo();
			}
		}
	}
}
