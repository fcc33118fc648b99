/*
 * Carries one integer, groupid, in a message whose process body is empty. marshal writes the value
 * and unmarshal reads it back, and Equals, GetHashCode and CompareTo all work on that single
 * field.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsActivateGroup
	public class CsActivateGroup : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786451;

		public int groupid;

		public CsActivateGroup() { }
		public CsActivateGroup(int _groupid_) 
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
		/// Builds an instance through the parameterless constructor, so groupid is 0 until
		/// unmarshal fills it.
		/// </summary>
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsActivateGroup();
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

		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			groupid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsActivateGroup) 
			{
				CsActivateGroup _o_ = (CsActivateGroup)_o1_;
				if (groupid != _o_.groupid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is just groupid, so 42 hashes to 42, which stays consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += groupid;
			return _h_;
		}

		/// <summary>
		/// Leaves a trailing comma after the field, so groupid 7 prints as "(7,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(groupid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(CsActivateGroup _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = groupid - _o_.groupid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsActivateGroup
//GEN-END:xio.CsActivateGroup
} // namespace com.syvanex.equip
