/*
 * Carries a society id and a capacity value in one message. Both ints are written and read as
 * societyid then capacity, and process passes the decoded message to SocietyManager.Response.
 */
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScEnlargeCapacity : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310758;

		public int societyid;
		public int capacity;

		public ScEnlargeCapacity() {
		}

		public ScEnlargeCapacity(int _societyid_, int _capacity_) {
			societyid = _societyid_;
			capacity = _capacity_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// The stream carries no field names, so this order must match unmarshal exactly; swapping
		/// the two lines would swap the values on the other end.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(societyid);
			_os_.marshal(capacity);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			societyid = _os_.unmarshal_int();
			capacity = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScEnlargeCapacity) {
				ScEnlargeCapacity _o_ = (ScEnlargeCapacity)_o1_;
				if (societyid != _o_.societyid) return false;
				if (capacity != _o_.capacity) return false;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sums both fields: societyid 12 with capacity 30 gives 42. A swapped pair therefore
		/// hashes the same, while Equals still tells the two apart.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += societyid;
			_h_ += capacity;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(societyid).Append(",");
			_sb_.Append(capacity).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares societyid first and looks at capacity only on a tie. For example, ids 5 and 5
		/// with capacities 20 and 25 give -5.
		/// </summary>
		public int CompareTo(ScEnlargeCapacity _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = societyid - _o_.societyid;
			if (_c_ != 0) return _c_;
			_c_ = capacity - _o_.capacity;
			if (_c_ != 0) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScEnlargeCapacity(); }
		}
	}
}
