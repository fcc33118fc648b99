/*
 * Holds three ints, readynum, fightnum and waittime, as message type 1245245, which
 * RankManager.Response handles when processed. marshal writes the fields in declaration order.
 * unmarshal has to read them in that same order, because the stream carries no field tags.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankInfo : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245245;

	public int readynum;
	public int fightnum;
	public int waittime;

	public  ScRankInfo()
	{
	}

	public  ScRankInfo(int _readynum_, int _fightnum_, int _waittime_)
	{
		readynum = _readynum_;
		fightnum = _fightnum_;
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
		_os_.marshal(readynum);
		_os_.marshal(fightnum);
		_os_.marshal(waittime);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		readynum = _os_.unmarshal_int();
		fightnum = _os_.unmarshal_int();
		waittime = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankInfo) {
			ScRankInfo _o_ = (ScRankInfo)_o1_;
			if (readynum != _o_.readynum) return false;
			if (fightnum != _o_.fightnum) return false;
			if (waittime != _o_.waittime) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		// The hash is the sum of the three fields, so (2, 3, 5) and (5, 3, 2) both give 10. Equal
		// messages still always hash alike.
		__h__ += readynum;
		__h__ += fightnum;
		__h__ += waittime;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(readynum).Append(",");
		__sb__.Append(fightnum).Append(",");
		// Every field is followed by a comma, so the values 2, 3, 5 print as "(2,3,5,)".
		__sb__.Append(waittime).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScRankInfo _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Compares the fields in order and returns the first nonzero difference. For example,
		// readynum 4 against 1 returns 3 without looking at the other fields.
		_c_ = readynum - _o_.readynum;
		if (0 != _c_) return _c_;
		_c_ = fightnum - _o_.fightnum;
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
			return new ScRankInfo();
		}
	}
}
}
