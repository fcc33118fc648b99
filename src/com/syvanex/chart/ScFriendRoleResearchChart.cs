/*
 * Carries a list of RoleResearchInfo entries as message 2752527. marshal writes a compact count
 * followed by each entry, and unmarshal reads the count and rebuilds that many entries in order.
 * When the message arrives, process passes it on to UserManager.Response.
 */
namespace com.syvanex.chart
{
using xio;
using System.Collections.Generic;


// GENERATE BEGIN ----------------------

public class ScFriendRoleResearchChart : Protocol
{
	public const int PROTOCOL_TYPE = 2752527;
	public LinkedList<RoleResearchInfo> data;
	
	public ScFriendRoleResearchChart()
	{
		data = new LinkedList<RoleResearchInfo>();
	}

	/// <summary>
	/// Keeps a reference to the given list rather than copying it.
	/// </summary>
	public ScFriendRoleResearchChart(LinkedList<RoleResearchInfo> _data_)
	{
		this.data = _data_;
	}
	
	protected override void process()
	{
		UserManager.Response(this);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		// Returns false as soon as one entry fails its _validator_; an empty list returns true.
		foreach (RoleResearchInfo _v_ in data)
			if (!_v_._validator_()) return false;
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.compact_uint32(data.Count);
		foreach (RoleResearchInfo _v_ in data)
		{
			_os_.marshal(_v_);
		}
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		{
			// New entries go after any already in data, so a reused instance would collect entries
			// from more than one read.
			int _n_ = _os_.uncompact_uint32();
			for (; 0 < _n_; --_n_)
			{
				RoleResearchInfo _v_ = new RoleResearchInfo();
				_v_.unmarshal(_os_);
				data.AddLast(_v_);
			}
		}
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
        else if (_o1_ is ScFriendRoleResearchChart)
		{
			ScFriendRoleResearchChart _o_ = (ScFriendRoleResearchChart)_o1_;
			if (!data.Equals(_o_.data)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += data.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		// LinkedList does not override ToString, so this writes its type name rather than the
		// entries.
		_sb_.Append(data).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public Protocol Create()
		{
			return new ScFriendRoleResearchChart();
		}
	}
}

// GENERATE FINISH ------------------
}
