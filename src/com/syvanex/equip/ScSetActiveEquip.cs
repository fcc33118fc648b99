/*
 * Carries one index, activeindex, and passes itself to EquipManager.Response when processed. Its
 * wire form is that single int, and Factory creates the empty instance that unmarshal fills.
 */
using xio;

namespace com.syvanex.equip
{
	public class ScSetActiveEquip : Protocol
	{
		public const int PROTOCOL_TYPE = 786439;

		/// <summary>
		/// The index is stored exactly as received; nothing here checks its range, since
		/// _validator_ accepts any value.
		/// </summary>
		public int activeindex;

		public ScSetActiveEquip()
		{
		}

		public ScSetActiveEquip(int _activeindex_)
		{
			activeindex = _activeindex_;
		}

		protected override void process()
		{
			EquipManager.Response(this);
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
			_os_.marshal(activeindex);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			activeindex = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSetActiveEquip)
			{
				ScSetActiveEquip _o_ = (ScSetActiveEquip)_o1_;
				if (activeindex != _o_.activeindex) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += activeindex;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(activeindex).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScSetActiveEquip _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the difference of the indexes, so index 2 against index 0 gives 2.
			_c_ = activeindex - _o_.activeindex;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSetActiveEquip();
			}

		}

	}

}
