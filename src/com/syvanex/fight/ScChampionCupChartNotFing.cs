/*
 * Signals an empty result and has no fields; its arrival alone is the message, and process passes
 * it to CoffeeSportMgr.Response.
 */
using com.syvanex.io;
namespace com.syvanex.fight
{
	//服务器发送，没有排行
    public class ScChampionCupChartNotFing : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245303;

		public ScChampionCupChartNotFing()
		{
		}

		protected override void process()
		{
            CoffeeSportMgr.Response(this);

        }

		public override int getType()
		{
			return 1245303;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Nothing is written or read, so the stream comes back unchanged.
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
		/// With nothing to compare, any instance of this type equals any other, which matches the
		/// constant 0 from GetHashCode and CompareTo.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			return _o1_ is ScChampionCupChartNotFing;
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

		public int CompareTo(ScChampionCupChartNotFing _o_)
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
				return new ScChampionCupChartNotFing();
			}
		}
	}
}
