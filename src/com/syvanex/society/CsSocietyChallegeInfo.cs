/*
 * Defines message type 1310771 with no fields, so marshal and unmarshal leave the stream untouched
 * and the message consists of its type alone. Any two instances are equal, hash to 0, compare as 0
 * and print as "()". process is empty.
 */
using xio;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class CsSocietyChallegeInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310771;
		
		


		public CsSocietyChallegeInfo() {
		}

		protected override void process()
		{
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// Writes nothing and returns the stream unchanged, because the type has no fields.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			return _os_;
		}

		/// <summary>
		/// With no fields to check, any CsSocietyChallegeInfo counts as equal to this one.
		/// </summary>
		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is CsSocietyChallegeInfo) {
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(CsSocietyChallegeInfo _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}

		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new CsSocietyChallegeInfo();
			}
		}
	}
}
