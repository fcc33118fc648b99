/*
 * Message type 1245241, holding one cost int, which is written and read as a single int on the
 * stream.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScReliveCost : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245241;

	public int cost;

	public  ScReliveCost()
	{
	}

	public  ScReliveCost(int _cost_)
	{
		cost = _cost_;
	}

	protected override void process()
	{
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(cost);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		cost = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScReliveCost) {
			ScReliveCost _o_ = (ScReliveCost)_o1_;
			if (cost != _o_.cost) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		// The hash is the cost itself, so messages with equal cost always hash alike.
		__h__ += cost;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		// Cost 50 prints as "(50,)".
		__sb__.Append(cost).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScReliveCost _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// The difference of the two costs decides the order, so 50 against 20 returns 30.
		_c_ = cost - _o_.cost;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			// Returns an instance with cost 0 for unmarshal to fill.
			return new ScReliveCost();
		}
	}
}
}
