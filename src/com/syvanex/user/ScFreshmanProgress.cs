using System;
using System.Text;
using com.syvanex.io;
using xio;


namespace com.syvanex.user{
/// <summary>
/// Carries a single tutorial progress value to the client.
/// </summary>
public class ScFreshmanProgress : Protocol
{
	public const int PROTOCOL_TYPE = 1114123;

	public int progress;

	public ScFreshmanProgress()
	{
	}

	public ScFreshmanProgress( 
		int _progress_ )
	{
		this.progress = _progress_;
	}

	/// <summary>
	/// Only the int is forwarded, not the message itself.
	/// </summary>
	protected override void process()
	{
		UserManager.OnSyncFreshStatus(progress);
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
		_os_.marshal(progress);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		progress = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;

		if (_o1_ is ScFreshmanProgress)
		{
			ScFreshmanProgress _o_ = (ScFreshmanProgress)_o1_;
			if (progress != _o_.progress) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h=0;
		__h += progress;
		return __h;
	}

	public override String ToString() 
	{
		StringBuilder __sb__=new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(progress).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	/// <summary>
	/// Subtraction can overflow when the values are far apart, for example int.MinValue minus 1,
	/// and that flips the sign of the result.
	/// </summary>
	public int CompareTo(ScFreshmanProgress _o_)
	{
		if (_o_ == this) return 0;
		int c = 0;
		c = progress - _o_.progress; if (c != 0) return c;
		return c;
	}

	public class Factory : IFactory
	{
		public Factory() {}
		public Protocol Create()
		{
			return new ScFreshmanProgress();
		}
	}
} }
