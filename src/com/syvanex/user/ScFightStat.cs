using System;
using System.Text;
using com.syvanex.io;
using xio;


namespace com.syvanex.user{
/// <summary>
/// Server-to-client combat statistics. The byte layout is fixed by the order of fields in marshal
/// and unmarshal, so both must stay in step with the sender.
/// </summary>
public class ScFightStat : Protocol
{
	/// <summary>
	/// This id selects the Factory when a message arrives, so it must be unique across all
	/// protocols.
	/// </summary>
	public const int PROTOCOL_TYPE = 1114134;

	public int killnum;
	public int headshots;
	public float killrate;
	public int ranknum;
	public int roomnum;
	public int weekkill;
	public int rankwin;
	public int rankpoint;
	public int deadnum;
	public int maxkillstreak;
	public int usemostmainweapon;
	public int usemostsecondweapon;

	public ScFightStat()
	{
	}

	public ScFightStat( 
		int _killnum_,
		int _headshots_,
		float _killrate_,
		int _ranknum_,
		int _roomnum_,
		int _weekkill_,
		int _rankwin_,
		int _rankpoint_,
		int _deadnum_,
		int _maxkillstreak_,
		int _usemostmainweapon_,
		int _usemostsecondweapon_ )
	{
		this.killnum = _killnum_;
		this.headshots = _headshots_;
		this.killrate = _killrate_;
		this.ranknum = _ranknum_;
		this.roomnum = _roomnum_;
		this.weekkill = _weekkill_;
		this.rankwin = _rankwin_;
		this.rankpoint = _rankpoint_;
		this.deadnum = _deadnum_;
		this.maxkillstreak = _maxkillstreak_;
		this.usemostmainweapon = _usemostmainweapon_;
		this.usemostsecondweapon = _usemostsecondweapon_;
	}

	/// <summary>
	/// This runs after unmarshal has filled the fields, and it hands the whole message to
	/// UserManager.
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
	/// The write order must match the read order in unmarshal exactly. Moving or inserting a field
	/// shifts every value after it.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(killnum);
		_os_.marshal(headshots);
		_os_.marshal(killrate);
		_os_.marshal(ranknum);
		_os_.marshal(roomnum);
		_os_.marshal(weekkill);
		_os_.marshal(rankwin);
		_os_.marshal(rankpoint);
		_os_.marshal(deadnum);
		_os_.marshal(maxkillstreak);
		_os_.marshal(usemostmainweapon);
		_os_.marshal(usemostsecondweapon);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		killnum = _os_.unmarshal_int();
		headshots = _os_.unmarshal_int();
		// This is the only float in the message. Reading it as an int would misread every field
		// after it.
		killrate = _os_.unmarshal_float();
		ranknum = _os_.unmarshal_int();
		roomnum = _os_.unmarshal_int();
		weekkill = _os_.unmarshal_int();
		rankwin = _os_.unmarshal_int();
		rankpoint = _os_.unmarshal_int();
		deadnum = _os_.unmarshal_int();
		maxkillstreak = _os_.unmarshal_int();
		usemostmainweapon = _os_.unmarshal_int();
		usemostsecondweapon = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;

		if (_o1_ is ScFightStat)
		{
			ScFightStat _o_ = (ScFightStat)_o1_;
			if (killnum != _o_.killnum) return false;
			if (headshots != _o_.headshots) return false;
			if (killrate != _o_.killrate) return false;
			if (ranknum != _o_.ranknum) return false;
			if (roomnum != _o_.roomnum) return false;
			if (weekkill != _o_.weekkill) return false;
			if (rankwin != _o_.rankwin) return false;
			if (rankpoint != _o_.rankpoint) return false;
			if (deadnum != _o_.deadnum) return false;
			if (maxkillstreak != _o_.maxkillstreak) return false;
			if (usemostmainweapon != _o_.usemostmainweapon) return false;
			if (usemostsecondweapon != _o_.usemostsecondweapon) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// This is a plain sum, so it overflows silently, and different stat sets can collide. The
	/// float is truncated, so 0.4 and 0.9 hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		int __h=0;
		__h += killnum;
		__h += headshots;
		__h += (int)killrate;
		__h += ranknum;
		__h += roomnum;
		__h += weekkill;
		__h += rankwin;
		__h += rankpoint;
		__h += deadnum;
		__h += maxkillstreak;
		__h += usemostmainweapon;
		__h += usemostsecondweapon;
		return __h;
	}

	/// <summary>
	/// The output keeps a trailing comma before ")", for example "(5,2,0.5,...,3,)".
	/// </summary>
	public override String ToString() 
	{
		StringBuilder __sb__=new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(killnum).Append(",");
		__sb__.Append(headshots).Append(",");
		__sb__.Append(killrate).Append(",");
		__sb__.Append(ranknum).Append(",");
		__sb__.Append(roomnum).Append(",");
		__sb__.Append(weekkill).Append(",");
		__sb__.Append(rankwin).Append(",");
		__sb__.Append(rankpoint).Append(",");
		__sb__.Append(deadnum).Append(",");
		__sb__.Append(maxkillstreak).Append(",");
		__sb__.Append(usemostmainweapon).Append(",");
		__sb__.Append(usemostsecondweapon).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public class Factory : IFactory
	{
		public Factory() {}
		public Protocol Create()
		{
			return new ScFightStat();
		}
	}
} }
