/*
 * Carries no fields: message type 1245232 is the whole signal, and process passes it straight to
 * RankManager.Response.
 */
using com.syvanex.io;
using xio;
using System.Text;

namespace com.syvanex.fight
{
	/// <summary>
	/// 服务器告诉客户端，天梯排行信息将很快改变
	/// </summary>
	public class ScRankDismiss : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245232;

		
        public ScRankDismiss()
		{
		}
		
		override protected void process()
		{
			RankManager.Response(this);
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
		/// Nothing is written or read, so the encoded body is empty and unmarshal leaves the stream
		/// untouched.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			// With no fields, any two ScRankDismiss instances are equal. This matches GetHashCode
			// always returning 0 and CompareTo always returning 0.
			if (_o1_ is ScRankDismiss) {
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
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScRankDismiss _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScRankDismiss();
			}
		}
	}
}
