/*
 * Carries a single talent point value as a network message. marshal and unmarshal write and read
 * that one int, getType reports PROTOCOL_TYPE, and process hands the received point to
 * TalentManager.TalentSync. The nested Factory builds a blank instance whose point stays 0 until
 * unmarshal fills it.
 */
using xio;
using com.syvanex.task;

namespace com.syvanex.task
{
	using com.syvanex.io;

	public class ScTalentPointSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686978;

		public int point;

		public ScTalentPointSync()
		{
		}

		public ScTalentPointSync(int _point_)
		{
			point = _point_;
		}

		protected override void process()
		{
			TalentManager.TalentSync(point);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Always returns true; no range check is applied to point.
		/// </summary>
		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(point);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			point = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScTalentPointSync)
			{
				ScTalentPointSync _o_ = (ScTalentPointSync)_o1_;
				if (point != _o_.point) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += point;
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(point).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		/// <summary>
		/// Orders by the difference of the two points, so 7 against 3 gives 4 and equal points give
		/// 0.
		/// </summary>
		public int CompareTo(ScTalentPointSync _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = point - _o_.point;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new ScTalentPointSync();
			}
		}
	}
}
