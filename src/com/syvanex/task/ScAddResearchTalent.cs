/*
 * Seven messages whose process methods hand decoded data to other parts of the program. The talent
 * messages call TalentManager methods with their int fields as plain arguments, while the three
 * daily task messages pass the whole instance to ActivityManager.Response. In each class,
 * unmarshal reads the fields in the order marshal writes them, so the two must stay in step.
 * ScDailyTaskSync carries an int-to-int map, sent as a compact count followed by key/value pairs;
 * the other classes carry one or two ints. Each class has a Factory that returns an empty instance
 * ready for unmarshal.
 */
using xio;
using System.Collections.Generic;

namespace com
{
namespace syvanex
{
namespace task
{


public class ScAddResearchTalent : xio.Protocol 
{
	public const int PROTOCOL_TYPE = 2686983;

	/// <summary>
	/// These two fields travel in the order talentid then talentpoint, and process passes them to
	/// TalentManager in that same order.
	/// </summary>
	public int talentid;
	public int talentpoint;


	public ScAddResearchTalent()
	{
	}

	public ScAddResearchTalent(int _talentid_, int _talentpoint_)
	{
		talentid = _talentid_;
		talentpoint = _talentpoint_;
	}

	protected override void process()
	{
		// Passes the two ints by value, so TalentManager never receives a reference to this
		// message.
		TalentManager.AddResearchTalent(talentid, talentpoint);
	}

	
	
	public override int getType()
	{
		return PROTOCOL_TYPE;
	}
	
	public bool _validator_()
	{
		return true;
	}


	
	/// <summary>
	/// Writes talentid before talentpoint; swapping the order here without changing unmarshal would
	/// swap the two values on read.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(talentid);
		_os_.marshal(talentpoint);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		talentid = _os_.unmarshal_int();
		talentpoint = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScAddResearchTalent)
		{
			ScAddResearchTalent _o_ = (ScAddResearchTalent)_o1_;
			if (talentid != _o_.talentid) return false;
			if (talentpoint != _o_.talentpoint) return false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Adds the two ints, so (2,5) and (5,2) both hash to 7; Equals still tells them apart because
	/// it compares field by field.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += talentid;
		_h_ += talentpoint;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(talentid).Append(",");
		_sb_.Append(talentpoint).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by talentid first, then by talentpoint, so (2,10) against (2,4) gives 6 and (1,9)
	/// against (3,0) gives -2.
	/// </summary>
	public int CompareTo(ScAddResearchTalent _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = talentid - _o_.talentid;
		if (0 != _c_) return _c_;
		_c_ = talentpoint - _o_.talentpoint;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new ScAddResearchTalent();
    	}
    }	
}

/// <summary>
/// Has the same layout as ScAddResearchTalent; only the type number and the TalentManager method it
/// calls differ.
/// </summary>
public class ScAddTalent : xio.Protocol 
{
	public const int PROTOCOL_TYPE = 2686981;

	public int talentid;
	public int talentpoint;


	public ScAddTalent()
	{
	}

	public ScAddTalent(int _talentid_, int _talentpoint_)
	{
		talentid = _talentid_;
		talentpoint = _talentpoint_;
	}

	protected override void process()
	{
		// Passes talentid and talentpoint to TalentManager.AddTalent in their wire order.
		TalentManager.AddTalent(talentid, talentpoint);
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
		_os_.marshal(talentpoint);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		talentid = _os_.unmarshal_int();
		talentpoint = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScAddTalent)
		{
			ScAddTalent _o_ = (ScAddTalent)_o1_;
			if (talentid != _o_.talentid) return false;
			if (talentpoint != _o_.talentpoint) return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += talentid;
		_h_ += talentpoint;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(talentid).Append(",");
		_sb_.Append(talentpoint).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo(ScAddTalent _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = talentid - _o_.talentid;
		if (0 != _c_) return _c_;
		_c_ = talentpoint - _o_.talentpoint;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new ScAddTalent();
    	}
    }	
}

public class ScDailyTaskChange : xio.Protocol 
{
	public const int PROTOCOL_TYPE = 2686987;

	/// <summary>
	/// process forwards both fields to ActivityManager inside the instance.
	/// </summary>
	public int taskid;
	public int taskvalue;


	public ScDailyTaskChange()
	{
	}

	public ScDailyTaskChange(int _taskid_, int _taskvalue_)
	{
		taskid = _taskid_;
		taskvalue = _taskvalue_;
	}

	protected override void process()
	{
		// Hands over the whole instance, so ActivityManager reads taskid and taskvalue from it.
		ActivityManager.Response (this);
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
		_os_.marshal(taskvalue);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		taskid = _os_.unmarshal_int();
		taskvalue = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScDailyTaskChange)
		{
			ScDailyTaskChange _o_ = (ScDailyTaskChange)_o1_;
			if (taskid != _o_.taskid) return false;
			if (taskvalue != _o_.taskvalue) return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += taskid;
		_h_ += taskvalue;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(taskid).Append(",");
		_sb_.Append(taskvalue).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by taskid, then by taskvalue, so (4,1) against (4,3) gives -2.
	/// </summary>
	public int CompareTo(ScDailyTaskChange _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = taskid - _o_.taskid;
		if (0 != _c_) return _c_;
		_c_ = taskvalue - _o_.taskvalue;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new ScDailyTaskChange();
    	}
    }	
}

public class ScDailyTaskSync : xio.Protocol 
{
	public const int PROTOCOL_TYPE = 2686986;

	/// <summary>
	/// The no-argument constructor allocates this map so that unmarshal can add entries to it
	/// straight away.
	/// </summary>
	public Dictionary<int, int > tasks;


	public ScDailyTaskSync()
	{
		tasks = new Dictionary<int, int >();
	}

	/// <summary>
	/// Stores the caller's dictionary by reference; passing null makes marshal throw when it reads
	/// tasks.Count.
	/// </summary>
	public ScDailyTaskSync(Dictionary<int, int > _tasks_)
	{
		tasks = _tasks_;
	}

	protected override void process()
	{
		ActivityManager.Response (this);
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
		// Writes a compact entry count followed by each key and value as ints, so an empty map
		// writes only the count.
		_os_.compact_uint32(tasks.Count);
		foreach(KeyValuePair<int, int > _e_ in tasks)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value);
		}
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		// Adds entries into the existing tasks map without clearing it, and Dictionary.Add throws
		// on a repeated key from the stream or one already present, so decode into a fresh Factory
		// instance.
		for (int _first_in_i_ = _os_.uncompact_uint32(); _first_in_i_ > 0; _first_in_i_--)
		{
			int _k_ = _os_.unmarshal_int();
			int _v_ = _os_.unmarshal_int();
			tasks.Add(_k_, _v_);
		}
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScDailyTaskSync)
		{
			ScDailyTaskSync _o_ = (ScDailyTaskSync)_o1_;
			// Compares the dictionary references rather than their entries, so two separately
			// decoded syncs with the same tasks compare unequal.
			if (!tasks.Equals(_o_.tasks)) return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		// Uses the dictionary's reference-based hash, which matches how Equals compares the map.
		_h_ += tasks.GetHashCode();
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// The map prints through Dictionary.ToString, which gives its type name rather than its
		// entries.
		_sb_.Append(tasks).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new ScDailyTaskSync();
    	}
    }	
}

public class ScGetDailyTaskReward : xio.Protocol 
{
	public const int PROTOCOL_TYPE = 2686989;

	public int taskid;


	public ScGetDailyTaskReward()
	{
	}

	public ScGetDailyTaskReward(int _taskid_)
	{
		taskid = _taskid_;
	}

	protected override void process()
	{
		// Passes the whole instance, so ActivityManager reads the taskid from it.
		ActivityManager.Response (this);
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
		if (_o1_ is ScGetDailyTaskReward)
		{
			ScGetDailyTaskReward _o_ = (ScGetDailyTaskReward)_o1_;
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

	public int CompareTo(ScGetDailyTaskReward _o_)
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
    		return new ScGetDailyTaskReward();
    	}
    }	
}

public class ScResearchTalentPointSync : xio.Protocol 
{
	public const int PROTOCOL_TYPE = 2686979;

	/// <summary>
	/// This is the only field, and process passes it unchanged to TalentManager.ResearchTalentSync.
	/// </summary>
	public int researchpoint;


	public ScResearchTalentPointSync()
	{
	}

	public ScResearchTalentPointSync(int _researchpoint_)
	{
		researchpoint = _researchpoint_;
	}

	protected override void process()
	{
		TalentManager.ResearchTalentSync (researchpoint);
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
		_os_.marshal(researchpoint);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		researchpoint = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScResearchTalentPointSync)
		{
			ScResearchTalentPointSync _o_ = (ScResearchTalentPointSync)_o1_;
			if (researchpoint != _o_.researchpoint) return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += researchpoint;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(researchpoint).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by the difference of researchpoint values, so 10 against 4 gives 6.
	/// </summary>
	public int CompareTo(ScResearchTalentPointSync _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = researchpoint - _o_.researchpoint;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new ScResearchTalentPointSync();
    	}
    }	
}

public class ScResetTalent : xio.Protocol 
{
	public const int PROTOCOL_TYPE = 2686985;

	/// <summary>
	/// talenttype carries the same values that CsResetTalent names with TALENT_LEVEL (1) and
	/// TALENT_RESEARCH (2).
	/// </summary>
	public int talenttype;


	public ScResetTalent()
	{
	}

	public ScResetTalent(int _talenttype_)
	{
		talenttype = _talenttype_;
	}

	protected override void process()
	{
		// Passes talenttype unchanged, so the validity of its value is left entirely to
		// TalentManager.ResetTalent, since _validator_ accepts everything.
		TalentManager.ResetTalent (talenttype);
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
		if (_o1_ is ScResetTalent)
		{
			ScResetTalent _o_ = (ScResetTalent)_o1_;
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

	public int CompareTo(ScResetTalent _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = talenttype - _o_.talenttype;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	/// <summary>
    	/// Create returns an instance with talenttype 0 until unmarshal reads the real value.
    	/// </summary>
    	public xio.Protocol Create()
    	{
    		return new ScResetTalent();
    	}
    }	
}

}
}
}
