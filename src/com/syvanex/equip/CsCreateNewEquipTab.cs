/*
 * Defines a message with no fields and an empty process body. Its marshal and unmarshal return the
 * stream untouched, so the body encodes to nothing and all instances are interchangeable.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsCreateNewEquipTab
	public class CsCreateNewEquipTab : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786448;


		public CsCreateNewEquipTab() { }

		protected override void process() 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsCreateNewEquipTab();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			return _os_;
		}

		/// <summary>
		/// Any CsCreateNewEquipTab equals any other, which keeps the constant hash of 0 consistent
		/// with Equals.
		/// </summary>
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsCreateNewEquipTab) 
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns 0 for every argument, since there is no field to order by.
		/// </summary>
		public int CompareTo(CsCreateNewEquipTab _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}
	} // class CsCreateNewEquipTab
//GEN-END:xio.CsCreateNewEquipTab
} // namespace com.syvanex.equip
