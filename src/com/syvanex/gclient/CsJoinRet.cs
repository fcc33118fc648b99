/*
 * Defines protocol message 1441903, which reports the result of joining a room: the room id, a
 * return code and the role id. The three values travel as ints in the order roomid, retcode,
 * roleid, in both marshal and unmarshal. JOIN_SUCCESS and JOIN_ERROR name the two return codes
 * that the field comment lists. Unlike the other messages here, it declares no nested Factory.
 */
using System.Text;
using System;
using xio;
using com.syvanex.io;

namespace com.syvanex.gclient
{
/**
 * 客户端协议
 */
public class CsJoinRet : Protocol
{
	public const int PROTOCOL_TYPE = 1441903;
	public const int JOIN_SUCCESS = 0;
	public const int JOIN_ERROR = 1;

	
	public int roomid; // 房间ID
	
	/// <summary>
	/// Compare against JOIN_SUCCESS and JOIN_ERROR rather than the bare 0 and 1.
	/// </summary>
	public int retcode; // 0表示加入成功,1:服务器出错;
	
	public int roleid;
	
	// 对象初始化
	public CsJoinRet()
	{
		
	}

	public CsJoinRet(int _roomid_, int _retcode_, int _roleid_)
	{
		this.roomid = _roomid_;
		this.retcode = _retcode_;
		this.roleid = _roleid_;
	}

	protected override void process() 
	{
	}
	
	public override int getType()
	{
		return 1441903;
	}
	
	public bool _validator_()
	{
        return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(this.roomid);
		_os_.marshal(this.retcode);
		_os_.marshal(this.roleid);
		return _os_;
	}
	
	public override OctetsStream unmarshal(OctetsStream _os_)
	{
			this.roomid = _os_.unmarshal_int();
			this.retcode = _os_.unmarshal_int();
			this.roleid = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsJoinRet)
		{
			CsJoinRet _o_ = (CsJoinRet)_o1_;
			if (roomid != _o_.roomid) return false;
			if (retcode != _o_.retcode) return false;
			if (roleid != _o_.roleid) return false;
			return true;
		}
	
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += roomid;
		_h_ += retcode;
		_h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roomid).Append(",");
		_sb_.Append(retcode).Append(",");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
	
	/// <summary>
	/// Orders by room, then return code, then role: two results for room 5 with codes 0 and 1 give
	/// -1 at the second step.
	/// </summary>
	public int CompareTo(CsJoinRet _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = roomid - _o_.roomid;
		if (0 != _c_) return _c_;
		_c_ = retcode - _o_.retcode;
		if (0 != _c_) return _c_;
		_c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}
	
}
}
