/*
 * Carries a single int index as a message. It marshals and unmarshals that one int, and its
 * process does nothing.
 */
using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScFightLotteryResp:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245236;
		public int index;

		public ScFightLotteryResp(){
		}

		public ScFightLotteryResp(int _index_)
		{
			index = _index_;
		}

		protected override void process() {
		}

		public override int getType() {
			// Kept equal to PROTOCOL_TYPE by hand, because the literal is repeated here.
			return 1245236;
		}

		public bool _validator_() {			
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.marshal(index);
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			index = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScFightLotteryResp) {
            	ScFightLotteryResp _o_ = (ScFightLotteryResp)_o1_;
				if (index != _o_.index) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += index;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(index).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		/// <summary>
		/// Orders by index as a plain difference: index 3 against 7 gives -4, and equal indexes
		/// give 0. Comparing an instance with itself returns 0 at once.
		/// </summary>
		public int CompareTo(ScFightLotteryResp _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = index - _o_.index;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScFightLotteryResp(); }
		}
	}
}
