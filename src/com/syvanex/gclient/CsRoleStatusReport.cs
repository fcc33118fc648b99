/*
 * Reports a role id, a RoleSyncStatus and a byte of flags. marshal writes roleid, status and flags
 * in that order, and unmarshal reads them back the same way. unmarshal decodes status into the
 * instance made by the parameterless constructor and reads flags with unmarshal_byte. Validity
 * depends only on status._validator_.
 */
namespace com
{
namespace syvanex
{
namespace gclient
{
public class CsRoleStatusReport : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1441896;
	/// <summary>
	/// Int constant valued 1, declared alongside the byte-sized flags field; nothing in this class
	/// sets flags to it or tests flags against it.
	/// </summary>
	public const int URGET = 1;

	public int roleid;
	public RoleSyncStatus status;
	public byte flags;

	public CsRoleStatusReport()
	{
		status = new RoleSyncStatus();
	}

	/// <summary>
	/// status is stored by reference; a null status makes marshal, _validator_, Equals and
	/// GetHashCode throw.
	/// </summary>
	public CsRoleStatusReport(int _roleid_, RoleSyncStatus _status_, byte _flags_)
	{
		roleid = _roleid_;
		status = _status_;
		flags = _flags_;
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
		if (!status._validator_()) return false;
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(status);
		_os_.marshal(flags);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		status.unmarshal(_os_);
		// Reads a single byte, matching the byte overload marshal uses for flags; reading it as an
		// int would shift every later byte in the stream.
		flags = _os_.unmarshal_byte();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsRoleStatusReport)
		{
			CsRoleStatusReport _o_ = (CsRoleStatusReport) _o1_;
			if (roleid != _o_.roleid) return false;
			if (!status.Equals(_o_.status)) return false;
			if (flags != _o_.flags) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += roleid;
		__h__ += status.GetHashCode();
		__h__ += flags;
		return __h__;
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(roleid).Append(",");
		__sb__.Append(status).Append(",");
		__sb__.Append(flags).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public int CompareTo(CsRoleStatusReport _o_)
	{
		if (_o_ == this) return 0;
		int __v__ = 0;
		__v__ = roleid - _o_.roleid;
		if (0 != __v__) return __v__;
		__v__ = status.CompareTo(_o_.status);
		if (0 != __v__) return __v__;
		// Both bytes widen to int before subtracting, so the result lies between -255 and 255;
		// flags 1 against 0 gives 1.
		__v__ = flags - _o_.flags;
		if (0 != __v__) return __v__;
		return __v__;
	}

	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new CsRoleStatusReport();
		}
	}

}
}
}
}
