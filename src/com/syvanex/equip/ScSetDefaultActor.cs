/*
 * Carries three ids, policeid, terristid and bioid. When processed, it passes them in that order
 * to EquipManager.DoChooseActor. marshal and unmarshal move the three ints in the same order, and
 * CompareTo ranks them with the same precedence.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScSetDefaultActor : Protocol
	{
		public const int PROTOCOL_TYPE = 786481;

		public int policeid;
		public int terristid;
		public int bioid;

		public ScSetDefaultActor()
		{
		}

		public ScSetDefaultActor(int _policeid_, int _terristid_, int _bioid_)
		{
			policeid = _policeid_;
			terristid = _terristid_;
			bioid = _bioid_;
		}

		protected override void process()
		{
			// The arguments are positional, so swapping the fields here would hand DoChooseActor
			// the wrong ids without any compile error.
			EquipManager.DoChooseActor(policeid, terristid, bioid);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(policeid);
			_os_.marshal(terristid);
			_os_.marshal(bioid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			policeid = _os_.unmarshal_int();
			terristid = _os_.unmarshal_int();
			bioid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSetDefaultActor)
			{
				ScSetDefaultActor _o_ = (ScSetDefaultActor)_o1_;
				if (policeid != _o_.policeid) return false;
				if (terristid != _o_.terristid) return false;
				if (bioid != _o_.bioid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash is a plain sum, so (1,2,3) and (3,2,1) both hash to 6.
			int _h_ = 0;
			_h_ += policeid;
			_h_ += terristid;
			_h_ += bioid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(policeid).Append(",");
			_sb_.Append(terristid).Append(",");
			// The output for (1,2,3) is "(1,2,3,)", with a trailing comma.
			_sb_.Append(bioid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSetDefaultActor _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The first nonzero difference wins: (4,9,1) against (4,9,6) ties twice and returns -5
			// from bioid.
			_c_ = policeid - _o_.policeid;
			if (0 != _c_) return _c_;
			_c_ = terristid - _o_.terristid;
			if (0 != _c_) return _c_;
			_c_ = bioid - _o_.bioid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSetDefaultActor();
			}

		}

	}

}
