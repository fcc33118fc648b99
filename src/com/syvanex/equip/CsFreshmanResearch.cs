/*
 * Carries a single integer, groupid, in a message whose process body is empty. marshal and
 * unmarshal move only that value, and Equals, GetHashCode, ToString and CompareTo are all built on
 * it.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsFreshmanResearch
	public class CsFreshmanResearch : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786464;

		public int groupid;

		public CsFreshmanResearch() { }
		public CsFreshmanResearch(int _groupid_) 
		{
			this.groupid = _groupid_;
		}

		protected override void process() 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		/// <summary>
		/// Creates an instance whose groupid is 0 until unmarshal or a caller sets it.
		/// </summary>
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsFreshmanResearch();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(groupid);
			return _os_;
		}

		/// <summary>
		/// Replaces groupid with the next integer from the stream and returns the stream so calls
		/// can be chained.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			groupid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsFreshmanResearch) 
			{
				CsFreshmanResearch _o_ = (CsFreshmanResearch)_o1_;
				if (groupid != _o_.groupid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += groupid;
			return _h_;
		}

		/// <summary>
		/// Prints groupid between parentheses with a trailing comma, for example "(3,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(groupid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(CsFreshmanResearch _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns groupid minus the other groupid, so 3 against 8 gives -5.
			_c_ = groupid - _o_.groupid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsFreshmanResearch
//GEN-END:xio.CsFreshmanResearch
} // namespace com.syvanex.equip
