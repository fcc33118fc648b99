/*
 * Signals the end of a fight and carries no data. It marshals to nothing, and any two instances
 * are equal, hash to 0 and compare as 0.
 */
namespace com.syvanex.gclient
{
	
	public class ScFightEnd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441951;
		
		public ScFightEnd()
		{
		}
		
		/// <summary>
		/// Sets willClosed before calling Close, so the flag is already true while the room server
		/// closes.
		/// </summary>
		protected override void process()
		{
			RoomServer.Instance.willClosed = true;
			RoomServer.Instance.Close();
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
			// Writes nothing; receiving this message type is itself the whole event.
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScFightEnd)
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
		
		/// <summary>
		/// Always yields "()" because there are no fields.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public int CompareTo(ScFightEnd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScFightEnd();
			}
		}
	}
}
