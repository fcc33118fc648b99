/*
 * Message type 1245198, carrying a single rejector int and dispatched to FightManager.Response.
 * That int is the whole wire form.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScReject : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245198;

	public int rejector;

	public  ScReject()
	{
	}

	public  ScReject(int _rejector_)
	{
		rejector = _rejector_;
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
		_os_.marshal(rejector);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		// The default constructor leaves this at 0 until it is read here.
		rejector = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScReject) {
			ScReject _o_ = (ScReject)_o1_;
			if (rejector != _o_.rejector) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		// The hash is the rejector value itself.
		__h__ += rejector;
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		// Rejector 9 prints as "(9,)".
		__sb__.Append(rejector).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(ScReject _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		// Returns the difference of the two values, so 9 against 2 gives 7.
		_c_ = rejector - _o_.rejector;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScReject();
		}
	}
}
}
