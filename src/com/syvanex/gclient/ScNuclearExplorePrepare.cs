/*
 * Carries a role id and a position and, when processed, converts the position with
 * BeanConverter.toVector3 before calling ItemModeLogic.DoNuclerExplorePrepare. The parameterless
 * constructor creates pos so that unmarshal can read into it in place. The int comes first on the
 * wire, followed by the Vec3.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScNuclearExplorePrepare : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441990;

		public int roleid;
		public Vec3 pos;

		public ScNuclearExplorePrepare()
		{
			// unmarshal fills this object through pos.unmarshal rather than replacing it.
			pos = new Vec3();
		}

		public ScNuclearExplorePrepare(int _roleid_, Vec3 _pos_)
		{
			roleid = _roleid_;
			pos = _pos_;
		}

		protected override void process()
		{
			ItemModeLogic.DoNuclerExplorePrepare(roleid, BeanConverter.toVector3(pos));
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// Only pos has a validator to consult; roleid accepts any int.
			if (!pos._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(roleid);
			_os_.marshal(pos);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roleid = _os_.unmarshal_int();
			pos.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScNuclearExplorePrepare)
			{
				ScNuclearExplorePrepare _o_ = (ScNuclearExplorePrepare)_o1_;
				if (roleid != _o_.roleid) return false;
				// The Vec3's own Equals decides whether the positions match.
				if (!pos.Equals(_o_.pos)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roleid;
			_h_ += pos.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(pos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScNuclearExplorePrepare _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = roleid - _o_.roleid;
			if (0 != _c_) return _c_;
			// pos is compared only when the role ids are equal; for example, role 4 against role 9
			// returns -5 before pos is reached.
			_c_ = pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScNuclearExplorePrepare();
			}
		}
	}
}
