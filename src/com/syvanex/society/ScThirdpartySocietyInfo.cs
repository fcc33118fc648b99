/*
 * Decodes one society's details from an OctetsStream and hands the filled message to
 * ViewManager.Response. marshal and unmarshal walk the fields in the same fixed order, so a change
 * to one must be matched in the other or every later field is read from the wrong bytes. Each of
 * the five dictionaries maps int keys to UTF-16 strings and goes on the wire as a compact count
 * followed by its key/value pairs. Factory supplies the empty instance that unmarshal fills, and
 * Equals, GetHashCode and ToString each read every field.
 */
using xio;
using System.Collections.Generic;

namespace com
{
namespace syvanex
{
namespace society
{


public class ScThirdpartySocietyInfo : xio.Protocol 
{
	/// <summary>
	/// getType returns this value for every instance of the class.
	/// </summary>
	public const int PROTOCOL_TYPE = 1310765;

	/// <summary>
	/// The seven ADMIN_ constants run from 0 to 6 in declaration order.
	/// </summary>
	public const int ADMIN_CAPTAIN = 0;

	public const int ADMIN_ASSISTANT = 1;

	public const int ADMIN_SECRETARY = 2;

	public const int ADMIN_COMMANDER = 3;

	public const int ADMIN_MONITOR = 4;

	public const int ADMIN_DIPLOMACY = 5;

	public const int ADMIN_MEMBER = 6;

	public int roleid;
	public int id;
	public int icon;
	public int flag;
	public string name;
	public string notice;
	public int owner;
	public string ownername;
	public int level;
	/// <summary>
	/// marshal writes these five maps in the order assistant, secretary, commander, monitor,
	/// diplomacy, and unmarshal reads them back in that same order.
	/// </summary>
	public Dictionary<int, string > assistant;
	public Dictionary<int, string > secretary;
	public Dictionary<int, string > commander;
	public Dictionary<int, string > monitor;
	public Dictionary<int, string > diplomacy;
	public int score;
	public int selfcontri;
	public int createtime;
	public int membercount;
	public int capacity;


	/// <summary>
	/// Starts every string empty and allocates every dictionary, so marshal, Equals, GetHashCode
	/// and ToString can call members on them without null checks, and unmarshal can Add into them
	/// directly.
	/// </summary>
	public ScThirdpartySocietyInfo()
	{
		name = string.Empty;
		notice = string.Empty;
		ownername = string.Empty;
		assistant = new Dictionary<int, string >();
		secretary = new Dictionary<int, string >();
		commander = new Dictionary<int, string >();
		monitor = new Dictionary<int, string >();
		diplomacy = new Dictionary<int, string >();
	}

	/// <summary>
	/// Stores the given dictionaries by reference rather than copying them, so later changes by the
	/// caller show up in this message; a null map makes marshal throw when it reads Count.
	/// </summary>
	public ScThirdpartySocietyInfo(int _roleid_, int _id_, int _icon_, int _flag_, string _name_, string _notice_, int _owner_, string _ownername_, int _level_, Dictionary<int, string > _assistant_, Dictionary<int, string > _secretary_, Dictionary<int, string > _commander_, Dictionary<int, string > _monitor_, Dictionary<int, string > _diplomacy_, int _score_, int _selfcontri_, int _createtime_, int _membercount_, int _capacity_)
	{
		roleid = _roleid_;
		id = _id_;
		icon = _icon_;
		flag = _flag_;
		name = _name_;
		notice = _notice_;
		owner = _owner_;
		ownername = _ownername_;
		level = _level_;
		assistant = _assistant_;
		secretary = _secretary_;
		commander = _commander_;
		monitor = _monitor_;
		diplomacy = _diplomacy_;
		score = _score_;
		selfcontri = _selfcontri_;
		createtime = _createtime_;
		membercount = _membercount_;
		capacity = _capacity_;
	}

	/// <summary>
	/// Passes this instance itself to ViewManager.Response.
	/// </summary>
	protected override void process()
	{
		ViewManager.Response (this);
	}

	
	
	public override int getType()
	{
		return PROTOCOL_TYPE;
	}
	
	/// <summary>
	/// Returns true for every instance and checks no field.
	/// </summary>
	public bool _validator_()
	{
		return true;
	}


	
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(roleid);
		_os_.marshal(id);
		_os_.marshal(icon);
		_os_.marshal(flag);
		// Strings are written under the utf-16 encoding name, and unmarshal must name the same
		// encoding to read them back.
		_os_.marshal(name, "utf-16");
		_os_.marshal(notice, "utf-16");
		_os_.marshal(owner);
		_os_.marshal(ownername, "utf-16");
		_os_.marshal(level);
		// Each map is written as its entry count in compact form, then a key and a value for each
		// entry in enumeration order; an empty map writes only the count.
		_os_.compact_uint32(assistant.Count);
		foreach(KeyValuePair<int, string > _e_ in assistant)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value, "utf-16");
		}
		_os_.compact_uint32(secretary.Count);
		foreach(KeyValuePair<int, string > _e_ in secretary)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value, "utf-16");
		}
		_os_.compact_uint32(commander.Count);
		foreach(KeyValuePair<int, string > _e_ in commander)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value, "utf-16");
		}
		_os_.compact_uint32(monitor.Count);
		foreach(KeyValuePair<int, string > _e_ in monitor)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value, "utf-16");
		}
		_os_.compact_uint32(diplomacy.Count);
		foreach(KeyValuePair<int, string > _e_ in diplomacy)
		{
			_os_.marshal(_e_.Key);
			_os_.marshal(_e_.Value, "utf-16");
		}
		_os_.marshal(score);
		_os_.marshal(selfcontri);
		_os_.marshal(createtime);
		_os_.marshal(membercount);
		_os_.marshal(capacity);
		return _os_;
	}
	
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		roleid = _os_.unmarshal_int();
		id = _os_.unmarshal_int();
		icon = _os_.unmarshal_int();
		flag = _os_.unmarshal_int();
		name = _os_.unmarshal_String("utf-16");
		notice = _os_.unmarshal_String("utf-16");
		owner = _os_.unmarshal_int();
		ownername = _os_.unmarshal_String("utf-16");
		level = _os_.unmarshal_int();
		// Reads a count, then that many key/value pairs, adding them to whatever the map already
		// holds; Dictionary.Add throws on a repeated key, whether the key repeats in the stream or
		// is already present, so decode into a fresh instance such as the one Factory returns.
		for (int _first_in_i_ = _os_.uncompact_uint32(); _first_in_i_ > 0; _first_in_i_--)
		{
			int _k_ = _os_.unmarshal_int();
			string _v_ = _os_.unmarshal_String("utf-16");
			assistant.Add(_k_, _v_);
		}
		for (int _first_in_i_ = _os_.uncompact_uint32(); _first_in_i_ > 0; _first_in_i_--)
		{
			int _k_ = _os_.unmarshal_int();
			string _v_ = _os_.unmarshal_String("utf-16");
			secretary.Add(_k_, _v_);
		}
		for (int _first_in_i_ = _os_.uncompact_uint32(); _first_in_i_ > 0; _first_in_i_--)
		{
			int _k_ = _os_.unmarshal_int();
			string _v_ = _os_.unmarshal_String("utf-16");
			commander.Add(_k_, _v_);
		}
		for (int _first_in_i_ = _os_.uncompact_uint32(); _first_in_i_ > 0; _first_in_i_--)
		{
			int _k_ = _os_.unmarshal_int();
			string _v_ = _os_.unmarshal_String("utf-16");
			monitor.Add(_k_, _v_);
		}
		for (int _first_in_i_ = _os_.uncompact_uint32(); _first_in_i_ > 0; _first_in_i_--)
		{
			int _k_ = _os_.unmarshal_int();
			string _v_ = _os_.unmarshal_String("utf-16");
			diplomacy.Add(_k_, _v_);
		}
		score = _os_.unmarshal_int();
		selfcontri = _os_.unmarshal_int();
		createtime = _os_.unmarshal_int();
		membercount = _os_.unmarshal_int();
		capacity = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScThirdpartySocietyInfo)
		{
			ScThirdpartySocietyInfo _o_ = (ScThirdpartySocietyInfo)_o1_;
			if (roleid != _o_.roleid) return false;
			if (id != _o_.id) return false;
			if (icon != _o_.icon) return false;
			if (flag != _o_.flag) return false;
			// The strings compare by content, and a null name, notice or ownername makes this call
			// throw.
			if (!name.Equals(_o_.name)) return false;
			if (!notice.Equals(_o_.notice)) return false;
			if (owner != _o_.owner) return false;
			if (!ownername.Equals(_o_.ownername)) return false;
			if (level != _o_.level) return false;
			// Dictionary.Equals compares references, so two instances whose separate maps hold
			// identical entries compare unequal.
			if (!assistant.Equals(_o_.assistant)) return false;
			if (!secretary.Equals(_o_.secretary)) return false;
			if (!commander.Equals(_o_.commander)) return false;
			if (!monitor.Equals(_o_.monitor)) return false;
			if (!diplomacy.Equals(_o_.diplomacy)) return false;
			if (score != _o_.score) return false;
			if (selfcontri != _o_.selfcontri) return false;
			if (createtime != _o_.createtime) return false;
			if (membercount != _o_.membercount) return false;
			if (capacity != _o_.capacity) return false;
			return true;
		}
		return false;
	}
	
	public override int GetHashCode()
	{
		// Adds the int fields and the hash codes in unchecked int arithmetic, so an overflowing
		// sum wraps; roleid 3 and id 4 add 7 to the total, and the maps contribute their
		// reference-based hashes.
		int _h_ = 0;
		_h_ += roleid;
		_h_ += id;
		_h_ += icon;
		_h_ += flag;
		_h_ += name.GetHashCode();
		_h_ += notice.GetHashCode();
		_h_ += owner;
		_h_ += ownername.GetHashCode();
		_h_ += level;
		_h_ += assistant.GetHashCode();
		_h_ += secretary.GetHashCode();
		_h_ += commander.GetHashCode();
		_h_ += monitor.GetHashCode();
		_h_ += diplomacy.GetHashCode();
		_h_ += score;
		_h_ += selfcontri;
		_h_ += createtime;
		_h_ += membercount;
		_h_ += capacity;
		return _h_;
	}
	
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(roleid).Append(",");
		_sb_.Append(id).Append(",");
		_sb_.Append(icon).Append(",");
		_sb_.Append(flag).Append(",");
		// Strings print only as T followed by their length, so a name of abc prints T3, and the
		// maps print through Dictionary.ToString, which gives the type name rather than the
		// entries.
		_sb_.Append("T").Append(name.Length).Append(",");
		_sb_.Append("T").Append(notice.Length).Append(",");
		_sb_.Append(owner).Append(",");
		_sb_.Append("T").Append(ownername.Length).Append(",");
		_sb_.Append(level).Append(",");
		_sb_.Append(assistant).Append(",");
		_sb_.Append(secretary).Append(",");
		_sb_.Append(commander).Append(",");
		_sb_.Append(monitor).Append(",");
		_sb_.Append(diplomacy).Append(",");
		_sb_.Append(score).Append(",");
		_sb_.Append(selfcontri).Append(",");
		_sb_.Append(createtime).Append(",");
		_sb_.Append(membercount).Append(",");
		_sb_.Append(capacity).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	/// <summary>
	/// Create returns an empty instance, with its maps already allocated, ready for unmarshal.
	/// </summary>
	public class Factory : com.syvanex.io.IFactory
    {
    	public Factory() {}
		
    	public xio.Protocol Create()
    	{
    		return new ScThirdpartySocietyInfo();
    	}
    }	
}
}
}
}
