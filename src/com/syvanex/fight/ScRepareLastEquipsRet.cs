/*
 * Message type 1245217, carrying one return code and dispatched to FightManager.Response. Its wire
 * form is that single int.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRepareLastEquipsRet : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245217;

	public int retcode;

	public  ScRepareLastEquipsRet()
	{
	}

	public  ScRepareLastEquipsRet(int _retcode_)
	{
		retcode = _retcode_;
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
		_os_.marshal(retcode);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		// The code stays 0 on a default-constructed instance until it is read here.
		retcode = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRepareLastEquipsRet) {
			ScRepareLastEquipsRet _o_ = (ScRepareLastEquipsRet)_o1_;
			if (retcode != _o_.retcode) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		// The hash equals the return code.
		__h__ += retcode;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		// Code 0 prints as "(0,)".
		__sb__.Append(retcode).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScRepareLastEquipsRet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Returns the difference of the codes, so 2 against 0 returns 2.
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRepareLastEquipsRet();
		}
	}
}
}
