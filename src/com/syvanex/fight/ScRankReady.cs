/*
 * Message type 1245231, holding the ints ranktype, ready and waittime, dispatched to
 * RankManager.Response. The fields go onto the stream in declaration order with no tags or length
 * prefix, so marshal and unmarshal must list them identically. A new field has to be added to both
 * at the same position.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankReady : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245231;

	public int ranktype;
	public int ready;
	public int waittime;

	public  ScRankReady()
	{
	}

	public  ScRankReady(int _ranktype_, int _ready_, int _waittime_)
	{
		ranktype = _ranktype_;
		ready = _ready_;
		waittime = _waittime_;
	}

	protected override void process()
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

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(ranktype);
		_os_.marshal(ready);
		_os_.marshal(waittime);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		ranktype = _os_.unmarshal_int();
		ready = _os_.unmarshal_int();
		waittime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankReady) {
			ScRankReady _o_ = (ScRankReady)_o1_;
			if (ranktype != _o_.ranktype) return false;
			if (ready != _o_.ready) return false;
			if (waittime != _o_.waittime) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		// The hash is the sum of the three ints: ranktype 1, ready 1 and waittime 30 give 32.
		__h__ += ranktype;
		__h__ += ready;
		__h__ += waittime;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(ranktype).Append(",");
		__sb__.Append(ready).Append(",");
		// These values print as "(1,1,30,)".
		__sb__.Append(waittime).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScRankReady _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Compares ranktype, then ready, then waittime, returning the first nonzero difference.
		// For example, (1,1,30) against (1,0,10) stops at ready and returns 1.
		_c_ = ranktype - _o_.ranktype;
		if (0 != _c_) return _c_;
		_c_ = ready - _o_.ready;
		if (0 != _c_) return _c_;
		_c_ = waittime - _o_.waittime;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRankReady();
		}
	}
}
}
