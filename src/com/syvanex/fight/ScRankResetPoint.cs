/*
 * Message type 1245309, with two ints, prevpoint and currpoint, dispatched to
 * FightManager.Response. prevpoint is written and read first, then currpoint, and the two methods
 * must keep that order to stay in step.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankResetPoint : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245309;

	public int prevpoint;
	public int currpoint;

	public  ScRankResetPoint()
	{
	}

	public  ScRankResetPoint(int _prevpoint_, int _currpoint_)
	{
		prevpoint = _prevpoint_;
		currpoint = _currpoint_;
	}

	protected override void process()
	{
		FightManager.Response(this);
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
		_os_.marshal(prevpoint);
		_os_.marshal(currpoint);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		prevpoint = _os_.unmarshal_int();
		currpoint = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankResetPoint) {
			ScRankResetPoint _o_ = (ScRankResetPoint)_o1_;
			if (prevpoint != _o_.prevpoint) return false;
			if (currpoint != _o_.currpoint) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += prevpoint;
		// The hash is the sum of both points, so 1200 and 1000 give 2200.
		__h__ += currpoint;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(prevpoint).Append(",");
		// These values print as "(1200,1000,)".
		__sb__.Append(currpoint).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScRankResetPoint _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Orders by prevpoint first, and only an equal prevpoint lets currpoint decide. For
		// example, (1200,1000) against (1200,900) returns 100.
		_c_ = prevpoint - _o_.prevpoint;
		if (0 != _c_) return _c_;
		_c_ = currpoint - _o_.currpoint;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRankResetPoint();
		}
	}
}
}
