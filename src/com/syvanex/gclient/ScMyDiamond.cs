/*
 * Carries one int diamond count from the stream and, when processed, passes it to
 * ClientManager.MyDiamond. The nested Factory builds a blank instance through the parameterless
 * constructor, and unmarshal then fills diamond from the stream.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScMyDiamond : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441943;

		public int diamond;

		public ScMyDiamond()
		{
		}

		public ScMyDiamond(int _diamond_)
		{
			diamond = _diamond_;
		}

		protected override void process()
		{
			ClientManager.MyDiamond(diamond);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The wire form is this single int, so unmarshal must read exactly one int back in the
			// same position.
			_os_.marshal(diamond);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			diamond = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScMyDiamond)
			{
				ScMyDiamond _o_ = (ScMyDiamond)_o1_;
				if (diamond != _o_.diamond) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is the diamond value itself, for example 42 hashes to 42, which agrees with
			// Equals comparing only this field.
			_h_ += diamond;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// A comma follows the value even though it is the last one, so diamond 7 prints as
			// (7,).
			_sb_.Append(diamond).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScMyDiamond _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The sign of the difference gives the order, for example 5 against 3 yields 2,
			// meaning this instance sorts after.
			_c_ = diamond - _o_.diamond;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScMyDiamond();
			}
		}
	}
}
