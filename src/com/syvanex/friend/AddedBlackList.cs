/*
 * Carries a roleid plus a nested com.syvanex.user.Property under type 917513 and forwards each
 * received instance to FriendManager.Response. The int is written first and the Property after it.
 * Decoding reads the int and then lets the existing Property read its own part from the same
 * stream, so info must already exist when unmarshal runs.
 */
using System;

namespace com.syvanex.friend
{






public class AddedBlackList : xio.Protocol
{
    public const int PROTOCOL_TYPE = 917513;

	public int roleid;
	public com.syvanex.user.Property info;

	public AddedBlackList()
	{
		// Allocated here so that unmarshal can fill it in place; the Factory relies on this
		// constructor.
		info = new com.syvanex.user.Property();
	}

    public AddedBlackList(int _roleid_, com.syvanex.user.Property _info_)
    {
        roleid = _roleid_;
        // Stores the given reference as is; a null here would make validation, unmarshal, Equals
        // and GetHashCode throw.
        info = _info_;
    }




	protected override void process()
	{
		FriendManager.Response(this);
	}

    public override int getType()
    {
        return 917513;
    }

    public bool _validator_()
    {
        // Validity depends entirely on the nested Property.
        if (!info._validator_()) return false;
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        _os_.marshal(roleid);
        _os_.marshal(info);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        roleid = _os_.unmarshal_int();
        info.unmarshal(_os_);
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is AddedBlackList)
		{
		    AddedBlackList _o_ = (AddedBlackList)_o1_;
            if (roleid != _o_.roleid) return false;
            if (!info.Equals(_o_.info)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        _h_ += roleid;
        _h_ += info.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(info).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : com.syvanex.io.IFactory
	{
        public Factory()
        {
        }
		public xio.Protocol Create()
		{
			return new AddedBlackList();
		}
	}
}
}
