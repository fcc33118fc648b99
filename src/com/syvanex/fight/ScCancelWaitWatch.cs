/*
 * An empty message with no fields on the wire; its type alone carries the meaning, and process
 * tells FightManager.Response that it has arrived.
 */
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，取消暂离成功
    public class ScCancelWaitWatch : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245264;

		public ScCancelWaitWatch()
		{
		}

		protected override void process()
		{
            FightManager.Response(this);
		}

		public override int getType()
		{
			return 1245264;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Writes nothing, so the stream is returned unchanged and unmarshal reads nothing back.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		/// <summary>
		/// With no fields to compare, any two ScCancelWaitWatch instances are equal, which matches
		/// GetHashCode always giving 0 and CompareTo always returning 0.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			return _o1_ is ScCancelWaitWatch;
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

		public int CompareTo(ScCancelWaitWatch _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			return _c_;
		}

		public class Factory : IFactory
		{

			public xio.Protocol Create()
			{
				return new ScCancelWaitWatch();
			}
		}
	}
}
