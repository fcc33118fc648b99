/*
 * Carries a monster's id with its pos and quat values as one network protocol message. A received
 * message goes to ClientManager.Response only while a Level instance exists and is not disposed.
 * The Factory builds an empty instance whose default constructor allocates pos and quat, so
 * unmarshal can fill them in place. marshal and unmarshal must keep the same field order
 * (monsterid, pos, quat) or the stream goes out of step. Equals, GetHashCode and CompareTo walk
 * the fields in that same order.
 */
namespace com.syvanex.gclient
{
	using System;
	using com.syvanex.io;
	
	public class MonsterPosSync : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441975;
		public int monsterid;		//怪物的索引
		public com.syvanex.gclient.Vec3 pos;
		public com.syvanex.gclient.Vec4 quat;
	
		//--------------
		public MonsterPosSync()
		{
			// Allocated here because unmarshal calls pos.unmarshal and quat.unmarshal on these
			// existing objects; a null field would throw there.
			pos = new com.syvanex.gclient.Vec3();
			quat = new com.syvanex.gclient.Vec4();
		}
		public MonsterPosSync(int _monsterid_, com.syvanex.gclient.Vec3 _pos_, com.syvanex.gclient.Vec4 _quat_)
		{
			monsterid = _monsterid_;
			pos = _pos_;
			quat = _quat_;
		}
		protected override void process()
		{
			// Messages that arrive with no live level are dropped and never reach ClientManager.
			if (Level.Instance != null && !Level.Instance.disposed)
			{
				ClientManager.Response(this);
			}
		}
		//--------------
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			// Only the nested values can fail; monsterid accepts any int.
			if (!pos._validator_())
				return false;
			if (!quat._validator_())
				return false;
			return true;
		}
		//--------------
		public override OctetsStream marshal( OctetsStream _os_ )
		{
			_os_.marshal(monsterid);
			_os_.marshal(pos);
			_os_.marshal(quat);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			monsterid = _os_.unmarshal_int();
			pos.unmarshal(_os_);
			quat.unmarshal(_os_);
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is MonsterPosSync)
			{
				MonsterPosSync _o_ = (MonsterPosSync)_o1_;
				if (monsterid != _o_.monsterid) return false;
				if (!pos.Equals(_o_.pos)) return false;
				if (!quat.Equals(_o_.quat)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			// Sum of the field hashes, which wraps on int overflow in the default unchecked
			// context. Messages with equal fields get equal sums as long as Vec3 and Vec4 hash
			// consistently with their Equals.
			int _h_ = 0;
			_h_ += monsterid;
			_h_ += pos.GetHashCode();
			_h_ += quat.GetHashCode();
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
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(MonsterPosSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The first nonzero field difference decides: monsterid 5 against 3 returns 2 before
			// pos is looked at.
			_c_ = monsterid - _o_.monsterid;
			if (0 != _c_) return _c_;
			_c_ = pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			_c_ = quat.CompareTo(_o_.quat);
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new MonsterPosSync();
			}
		}
	}
	// end of class MonsterPosSync
}
// end of namespace com.syvanex.gclient
