/*
 * Carries a single roleid under type 917512 and, on receipt, hands itself to
 * FriendManager.AddBlackList rather than to a Response method.
 */
namespace com.syvanex.friend
{
public class AddBlackList : xio.Protocol
{
    public const int PROTOCOL_TYPE = 917512;

	public int roleid;

	public AddBlackList()
	{

	}

    public AddBlackList(int _roleid_)
    {
        roleid = _roleid_;
    }




	protected override void process()
	{
		// The whole instance is passed, so FriendManager reads roleid from it after unmarshal has
		// filled it.
		FriendManager.AddBlackList(this);
	}

    public override int getType()
    {
        return 917512;
    }

    public bool _validator_()
    {
        return true;
    }

    public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
    {
        // This single int is the entire encoded body, read back by unmarshal into roleid.
        _os_.marshal(roleid);
        return _os_;
    }

    public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
    {
        roleid = _os_.unmarshal_int();
        return _os_;
    }

    public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is AddBlackList)
		{
		    AddBlackList _o_ = (AddBlackList)_o1_;
            // Null or a different type returns false before any field is read.
            if (roleid != _o_.roleid) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
        _h_ += roleid;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(AddBlackList _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
        // Plain difference of role ids: 20 against 15 returns 5.
        _c_ = roleid - _o_.roleid;
		if (0 != _c_) return _c_;
		return _c_;
	}

	public class Factory : com.syvanex.io.IFactory
	{
        public Factory()
        {
        }
		public xio.Protocol Create()
		{
			return new AddBlackList();
		}
	}
}
}
