/*
 * Four messages, each carrying a single int: a talent id for CsAddResearchTalent and CsAddTalent,
 * a task id for CsGetDailyTaskReward, and a talent type for CsResetTalent. Each message writes
 * that int with marshal and reads it back with unmarshal_int, and because its process method is
 * empty, calling process does nothing. Equals, GetHashCode and CompareTo all reduce to that one
 * int. Each class has a Factory that returns an empty instance for unmarshal to fill.
 */
using xio;

namespace com
{
namespace syvanex
{
namespace task
{
public class CsAddResearchTalent : xio.Protocol 
{
	/// <summary>
	/// getType returns this number for every instance of the class.
	/// </summary>
	public const int PROTOCOL_TYPE = 2686982;

	/// <summary>
	/// This is the only field, so it makes up the whole of the message's wire form.
	/// </summary>
	public int talentid;


	public CsAddResearchTalent()
	{
	}

	public CsAddResearchTalent(int _talentid_)
	{
		talentid = _talentid_;
	}

	/// <summary>
	/// Has an empty body, so calling process on this message does nothing.
	/// </summary>
	protected override void process()
	{
	}

	
	
	public override int getType()
	{
		return PROTOCOL_TYPE;
	}
	
	/// <summary>
	/// Returns true for every instance and places no range check on talentid.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}


	
	/// <summary>
	/// Writes only talentid, and unmarshal reads it back with unmarshal_int.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(talentid);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		talentid = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsAddResearchTalent)
		{
			CsAddResearchTalent _o_ = (CsAddResearchTalent)_o1_;
			if (talentid != _o_.talentid) return false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The hash is talentid itself, so messages that Equals treats as equal also hash equal.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += talentid;
		return _h_;
	}
	
	/// <summary>
	/// Prints the value followed by a trailing comma, so talentid 7 gives (7,).
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(talentid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by subtracting talentids, so 7 against 3 gives 4 and the first sorts after the
	/// second; the same reference returns 0 at once.
	/// </summary>
	public int CompareTo(CsAddResearchTalent _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = talentid - _o_.talentid;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new CsAddResearchTalent();
    	}
    }	
}

public class CsAddTalent : xio.Protocol 
{
	/// <summary>
	/// Has the same layout and members as CsAddResearchTalent and differs only in this number.
	/// </summary>
	public const int PROTOCOL_TYPE = 2686980;

	public int talentid;


	public CsAddTalent()
	{
	}

	public CsAddTalent(int _talentid_)
	{
		talentid = _talentid_;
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
		return true;
	}


	
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(talentid);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		talentid = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsAddTalent)
		{
			CsAddTalent _o_ = (CsAddTalent)_o1_;
			if (talentid != _o_.talentid) return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += talentid;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(talentid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by the difference of talentids, so 2 against 5 gives -3.
	/// </summary>
	public int CompareTo(CsAddTalent _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = talentid - _o_.talentid;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new CsAddTalent();
    	}
    }	
}

public class CsGetDailyTaskReward : xio.Protocol 
{
	/// <summary>
	/// This class carries a taskid in place of a talentid but otherwise follows the same pattern.
	/// </summary>
	public const int PROTOCOL_TYPE = 2686988;

	public int taskid;


	public CsGetDailyTaskReward()
	{
	}

	public CsGetDailyTaskReward(int _taskid_)
	{
		taskid = _taskid_;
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
		return true;
	}


	
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(taskid);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		taskid = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsGetDailyTaskReward)
		{
			CsGetDailyTaskReward _o_ = (CsGetDailyTaskReward)_o1_;
			if (taskid != _o_.taskid) return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += taskid;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(taskid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsGetDailyTaskReward _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = taskid - _o_.taskid;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new CsGetDailyTaskReward();
    	}
    }	
}

public class CsResetTalent : xio.Protocol 
{
	public const int PROTOCOL_TYPE = 2686984;

	/// <summary>
	/// Holds the named values for talenttype: TALENT_LEVEL is 1 and TALENT_RESEARCH is 2; the field
	/// itself accepts any int, since _validator_ checks nothing.
	/// </summary>
	public const int TALENT_LEVEL = 1;

	public const int TALENT_RESEARCH = 2;

	public int talenttype;


	public CsResetTalent()
	{
	}

	/// <summary>
	/// Takes any int, including values other than TALENT_LEVEL and TALENT_RESEARCH.
	/// </summary>
	public CsResetTalent(int _talenttype_)
	{
		talenttype = _talenttype_;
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
		return true;
	}


	
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(talenttype);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		talenttype = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is CsResetTalent)
		{
			CsResetTalent _o_ = (CsResetTalent)_o1_;
			if (talenttype != _o_.talenttype) return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += talenttype;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(talenttype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(CsResetTalent _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = talenttype - _o_.talenttype;
		if (0 != _c_) return _c_;
		return _c_;
	}


	/// <summary>
	/// Create returns an instance whose talenttype is 0 until unmarshal sets it.
	/// </summary>
	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new CsResetTalent();
    	}
    }	
}

}
}
}
