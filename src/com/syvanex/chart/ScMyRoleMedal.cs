/*
 * Carries five ints for the player's medal standing as message 2752523: goldmedal, silvermedal,
 * bronzemedal, position and pageindex, written and read back in that order. Factory gives an empty
 * instance for unmarshal to fill, and when the message arrives process passes it to
 * UserManager.Response.
 */
namespace com.syvanex.chart
{
using xio;


// GENERATE BEGIN ----------------------

public class ScMyRoleMedal : Protocol
{
	public const int PROTOCOL_TYPE = 2752523;
	public int goldmedal;
	public int silvermedal;
	public int bronzemedal;
	public int position;
	public int pageindex;
	
	public ScMyRoleMedal()
	{
	}

	public ScMyRoleMedal(int _goldmedal_, int _silvermedal_, int _bronzemedal_, int _position_, int _pageindex_)
	{
		goldmedal = _goldmedal_;
		silvermedal = _silvermedal_;
		bronzemedal = _bronzemedal_;
		position = _position_;
		pageindex = _pageindex_;
	}
	
	/// <summary>
	/// Forwards the filled message to UserManager.Response.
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

	/// <summary>
	/// The stream holds the values by position only, so this order must match unmarshal exactly.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.goldmedal);
		_os_.marshal(this.silvermedal);
		_os_.marshal(this.bronzemedal);
		_os_.marshal(this.position);
		_os_.marshal(this.pageindex);
		return _os_;
	}

	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		goldmedal = _os_.unmarshal_int();
		silvermedal = _os_.unmarshal_int();
		bronzemedal = _os_.unmarshal_int();
		position = _os_.unmarshal_int();
		pageindex = _os_.unmarshal_int();
		return _os_;
	}

	/// <summary>
	/// Equal only when all five fields match.
	/// </summary>
	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
        else if (_o1_ is ScMyRoleMedal)
		{
			ScMyRoleMedal _o_ = (ScMyRoleMedal)_o1_;
			if (goldmedal != _o_.goldmedal) return false;
			if (silvermedal != _o_.silvermedal) return false;
			if (bronzemedal != _o_.bronzemedal) return false;
			if (position != _o_.position) return false;
			if (pageindex != _o_.pageindex) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds the five fields: medals 1,0,0 with position 5 and page 0 hash to 6, the same as 0,1,0
	/// with the same position and page.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += goldmedal;
		_h_ += silvermedal;
		_h_ += bronzemedal;
		_h_ += position;
		_h_ += pageindex;
		return _h_;
	}

	/// <summary>
	/// Each value is followed by a comma, giving text such as (1,0,0,5,0,).
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(goldmedal).Append(",");
		_sb_.Append(silvermedal).Append(",");
		_sb_.Append(bronzemedal).Append(",");
		_sb_.Append(position).Append(",");
		_sb_.Append(pageindex).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	/// <summary>
	/// Orders by goldmedal, then silvermedal, then bronzemedal, then position, then pageindex,
	/// returning the first nonzero difference; 3 gold against 1 gold gives 2 regardless of the
	/// other fields.
	/// </summary>
	public int CompareTo(ScMyRoleMedal _o_)
	{
		if (_o_ == this) return 0;
		int _c_ = 0;
		_c_ = goldmedal - _o_.goldmedal;
		if (0 != _c_) return _c_;
		_c_ = silvermedal - _o_.silvermedal;
		if (0 != _c_) return _c_;
		_c_ = bronzemedal - _o_.bronzemedal;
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
			return new ScMyRoleMedal();
		}
	}
}

// GENERATE FINISH ------------------
}
