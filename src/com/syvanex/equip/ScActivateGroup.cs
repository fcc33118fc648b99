/*
 * Carries two ints, groupid and cost, as a message of type PROTOCOL_TYPE, and unmarshal reads them
 * in the same order marshal writes them. Unlike a message with an empty process, process here
 * passes this whole instance to ResearchManager.Response. Equality, hashing, text and ordering use
 * both fields, and Factory supplies a parameterless instance.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScActivateGroup : Protocol
	{
		public const int PROTOCOL_TYPE = 786465;

		public int groupid;
		public int cost;

		public ScActivateGroup()
		{
		}

		public ScActivateGroup(int _groupid_, int _cost_)
		{
			groupid=_groupid_;
			cost=_cost_;
		}

		protected override void process()
		{
			// The object itself is passed, so Response reads groupid and cost from it as they are
			// when process runs.
			ResearchManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			bool ret = true;
			return ret;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(groupid);
			_os_.marshal(cost);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			groupid = _os_.unmarshal_int();
			cost = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScActivateGroup)
			{
				ScActivateGroup _o_ = (ScActivateGroup)_o1_;
				if (groupid != _o_.groupid) return false;
				if (cost != _o_.cost) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += groupid;
			// The hash is a sum, so groupid 2 with cost 50 gives 52.
			_h_ += cost;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(groupid).Append(",");
			_out_.Append(cost).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(ScActivateGroup _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// groupid is compared first and cost only on a tie, so (2,50) sorts before (2,80).
			_c_ = groupid - _o_.groupid;
			if (0 != _c_) return _c_;
			_c_ = cost - _o_.cost;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new ScActivateGroup();
			}
		}
	}
}
