/*
 * Carries one new gun id, which is its whole wire form. When processed, it first lets
 * PartWindow.OnProcess see the message and then passes newgunid to Strengthener.GunPromote.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScTransform : Protocol
	{
		public const int PROTOCOL_TYPE = 786460;

		public int newgunid;

		public ScTransform()
		{
		}

		public ScTransform(int _newgunid_)
		{
			newgunid = _newgunid_;
		}

		protected override void process()
		{
			// PartWindow.OnProcess receives the message before Strengthener.GunPromote runs with
			// the id.
			PartWindow.OnProcess(this);
			Strengthener.GunPromote(newgunid);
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
			_os_.marshal(newgunid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			newgunid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScTransform)
			{
				ScTransform _o_ = (ScTransform)_o1_;
				if (newgunid != _o_.newgunid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += newgunid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(newgunid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScTransform _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the ids, so 105 against 100 gives 5.
			_c_ = newgunid - _o_.newgunid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScTransform();
			}

		}

	}

}
