/*
 * Carries a monster's id, pos and quat together with a targetid and skillid as one network
 * message. Every received one is passed straight to ClientManager.Response, without the level
 * check the position-sync message makes. The Factory makes an empty instance whose default
 * constructor allocates pos and quat, so unmarshal can fill them in place. marshal and unmarshal
 * share the wire order monsterid, pos, quat, targetid, skillid, and it must stay identical in
 * both.
 */
namespace com.syvanex.gclient
{
	using System;
	using com.syvanex.io;
	
	public class MonsterSkillStart : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441981;
		public int monsterid;
		public com.syvanex.gclient.Vec3 pos;
		public com.syvanex.gclient.Vec4 quat;
		public int targetid;
		public int skillid;
	
		//--------------
		public MonsterSkillStart()
		{
			// Needed before unmarshal, which reads into these objects rather than replacing them.
			pos = new com.syvanex.gclient.Vec3();
			quat = new com.syvanex.gclient.Vec4();
		}
		public MonsterSkillStart(int _monsterid_, com.syvanex.gclient.Vec3 _pos_, com.syvanex.gclient.Vec4 _quat_, int _targetid_, int _skillid_)
		{
			monsterid = _monsterid_;
			pos = _pos_;
			quat = _quat_;
			targetid = _targetid_;
			skillid = _skillid_;
		}
		protected override void process()
		{
			ClientManager.Response(this);
		}
		//--------------
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			if (!pos._validator_())
				return false;
			if (!quat._validator_())
				return false;
			return true;
		}
		//--------------
		public override OctetsStream marshal( OctetsStream _os_ )
		{
			// This order defines the wire layout. Swapping targetid and skillid in only one of
			// marshal and unmarshal would read each value into the other field.
			_os_.marshal(monsterid);
			_os_.marshal(pos);
			_os_.marshal(quat);
			_os_.marshal(targetid);
			_os_.marshal(skillid);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			monsterid = _os_.unmarshal_int();
			pos.unmarshal(_os_);
			quat.unmarshal(_os_);
			targetid = _os_.unmarshal_int();
			skillid = _os_.unmarshal_int();
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is MonsterSkillStart)
			{
				MonsterSkillStart _o_ = (MonsterSkillStart)_o1_;
				if (monsterid != _o_.monsterid) return false;
				if (!pos.Equals(_o_.pos)) return false;
				if (!quat.Equals(_o_.quat)) return false;
				if (targetid != _o_.targetid) return false;
				if (skillid != _o_.skillid) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			// Plain sum, so targetid 3, skillid 9 and targetid 9, skillid 3 hash the same. Equals
			// still tells them apart.
			int _h_ = 0;
			_h_ += monsterid;
			_h_ += pos.GetHashCode();
			_h_ += quat.GetHashCode();
			_h_ += targetid;
			_h_ += skillid;
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(monsterid).Append(",");
			_s_.Append(pos).Append(",");
			_s_.Append(quat).Append(",");
			_s_.Append(targetid).Append(",");
			_s_.Append(skillid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(MonsterSkillStart _o_)
		{
			// Compares field by field in wire order and returns the first nonzero result; if all
			// fields match, the result is 0.
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = monsterid - _o_.monsterid;
			if (0 != _c_) return _c_;
			_c_ = pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			_c_ = quat.CompareTo(_o_.quat);
			if (0 != _c_) return _c_;
			_c_ = targetid - _o_.targetid;
			if (0 != _c_) return _c_;
			_c_ = skillid - _o_.skillid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new MonsterSkillStart();
			}
		}
	}
	// end of class MonsterSkillStart
}
// end of namespace com.syvanex.gclient
