/*
 * Marks a final-time event with no payload; processing hands the message itself to
 * ClientManager.Response.
 */
namespace com.syvanex.gclient
{
	
	public class ScFinalTime : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1442014;
		
		public ScFinalTime()
		{
		}
		
		protected override void process()
		{
			ClientManager.Response(this);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
		
		/// <summary>
		/// Writes and reads nothing, so the encoded body is empty and decoding consumes no bytes.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			return _os_;
		}
		
		/// <summary>
		/// Every ScFinalTime equals every other, which is consistent with the constant hash of 0
		/// and CompareTo returning 0.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScFinalTime)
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
		
		public int CompareTo(ScFinalTime _o_)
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

			/// <summary>
			/// Returns a new empty message on each call; with no fields, there is nothing for
			/// unmarshal to fill.
			/// </summary>
			public xio.Protocol Create()
			{
				return new ScFinalTime();
			}
		}
	}
}
