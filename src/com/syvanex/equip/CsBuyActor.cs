/*
 * Carries a single integer, id, in a message whose process body is empty. marshal and unmarshal
 * move that one value, and equality, hashing and ordering are all derived from it alone.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsBuyActor
	public class CsBuyActor : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786445;

		public int id;

		public CsBuyActor() { }
		public CsBuyActor(int _id_) 
		{
			this.id = _id_;
		}

		protected override void process() 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		/// <summary>
		/// Returns an instance whose id stays 0 until unmarshal or direct assignment sets it.
		/// </summary>
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsBuyActor();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(id);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			id = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsBuyActor) 
			{
				CsBuyActor _o_ = (CsBuyActor)_o1_;
				if (id != _o_.id) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += id;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Returns the difference of the ids, so id 10 against id 4 gives 6, and a positive result
		/// means this instance sorts after the other.
		/// </summary>
		public int CompareTo(CsBuyActor _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsBuyActor
//GEN-END:xio.CsBuyActor
} // namespace com.syvanex.equip
