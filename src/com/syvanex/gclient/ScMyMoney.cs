/*
 * Carries one int money amount and, when processed, passes it to ClientManager.MyMoney. The nested
 * Factory produces an instance with money at 0 that unmarshal then fills from the stream.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScMyMoney : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441942;

		public int money;

		public ScMyMoney()
		{
		}

		public ScMyMoney(int _money_)
		{
			money = _money_;
		}

		protected override void process()
		{
			ClientManager.MyMoney(money);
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
			// The payload is this one int, and unmarshal reads it back in the same position.
			_os_.marshal(money);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			money = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScMyMoney)
			{
				ScMyMoney _o_ = (ScMyMoney)_o1_;
				if (money != _o_.money) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is money itself, for example 100 hashes to 100, which agrees with Equals
			// comparing only this field.
			_h_ += money;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// The comma is written even after the last value, so money 50 prints as (50,).
			_sb_.Append(money).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScMyMoney _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The result is the raw difference, for example 30 against 50 gives -20, so this
			// instance sorts first.
			_c_ = money - _o_.money;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScMyMoney();
			}
		}
	}
}
