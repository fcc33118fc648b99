/*
 * Carries three ints as message 2752517: rank, position and pageindex, marshalled and unmarshalled
 * in that order. Factory returns an empty instance for unmarshal to fill, and when the message
 * arrives process passes it to UserManager.Response.
 */
namespace com.syvanex.chart
{
using xio;


// GENERATE BEGIN ----------------------

public class ScMyRoleRank : Protocol
{
	public const int PROTOCOL_TYPE = 2752517;
	public int rank;
	public int position;
	public int pageindex;
	
	public ScMyRoleRank()
	{
	}

	public ScMyRoleRank(int _rank_, int _position_, int _pageindex_)
	{
		rank = _rank_;
		position = _position_;
		pageindex = _pageindex_;
	}
	
	/// <summary>
	/// Hands the received message to UserManager.Response.
	/// </summary>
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
		return true;
	}

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.rank);
		_os_.marshal(this.position);
		_os_.marshal(this.pageindex);
		return _os_;
	}

	/// <summary>
	/// Reads the ints back in the same order marshal wrote them.
	/// </summary>
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		rank = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		pageindex = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// True only when rank, position and pageindex all match; any other type, including null, gives
	/// false.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
        else if (_o1_ is ScMyRoleRank)
		{
			ScMyRoleRank _o_ = (ScMyRoleRank)_o1_;
			if (rank != _o_.rank) return false;
			if (position != _o_.position) return false;
			if (pageindex != _o_.pageindex) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the three fields: rank 4, position 1, page 0 hashes to 5.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += rank;
		_h_ += position;
		_h_ += pageindex;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(rank).Append(",");
		_sb_.Append(position).Append(",");
		_sb_.Append(pageindex).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by rank, then position, then pageindex; rank 4 against 7 returns -3.
	/// </summary>
	public int CompareTo(ScMyRoleRank _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = rank - _o_.rank;
		if (0 != _c_) return _c_;
		_c_ = position - _o_.position;
		if (0 != _c_) return _c_;
		_c_ = pageindex - _o_.pageindex;
		if (0 != _c_) return _c_;
		return _c_;
	}


	public class Factory : com.syvanex.io.IFactory
	{
		public Factory()
		{
		}

		public Protocol Create()
		{
			return new ScMyRoleRank();
		}
	}
}

// GENERATE FINISH ------------------
}
