using System;
using System.Text;
using com.syvanex.io;
using xio;


namespace com.syvanex.user{
/// <summary>
/// An event announcement with three UTF-16 text fields.
/// </summary>
public class ScGetActivityNotice : Protocol
{
	public const int PROTOCOL_TYPE = 1114154;

	public int noticeid;
	public string title;
	public string subtitle;
	public string content;
	public int activitytype;
	public int status;
	public int desttime;
	public int weight;

	/// <summary>
	/// The strings start empty, not null, so Equals, GetHashCode and ToString can be called on a
	/// fresh instance before unmarshal.
	/// </summary>
	public ScGetActivityNotice()
	{
		title = String.Empty;
		subtitle = String.Empty;
		content = String.Empty;
	}

	/// <summary>
	/// Strings passed here are stored as given. A null one would throw later in Equals, GetHashCode
	/// and ToString.
	/// </summary>
	public ScGetActivityNotice( 
		int _noticeid_,
		string _title_,
		string _subtitle_,
		string _content_,
		int _activitytype_,
		int _status_,
		int _desttime_,
		int _weight_ )
	{
		this.noticeid = _noticeid_;
		this.title = _title_;
		this.subtitle = _subtitle_;
		this.content = _content_;
		this.activitytype = _activitytype_;
		this.status = _status_;
		this.desttime = _desttime_;
		this.weight = _weight_;
	}

	protected override void process()
	{
		NoticeManager.Response(this);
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
	/// The strings must be written with the same "utf-16" encoding that unmarshal reads, or the
	/// text and the fields after it are garbled.
	/// </summary>
	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(noticeid);
		_os_.marshal(title, "utf-16");
		_os_.marshal(subtitle, "utf-16");
		_os_.marshal(content, "utf-16");
		_os_.marshal(activitytype);
		_os_.marshal(status);
		_os_.marshal(desttime);
		_os_.marshal(weight);
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		noticeid = _os_.unmarshal_int();
		title = _os_.unmarshal_String("utf-16");
		subtitle = _os_.unmarshal_String("utf-16");
		content = _os_.unmarshal_String("utf-16");
		activitytype = _os_.unmarshal_int();
		status = _os_.unmarshal_int();
		desttime = _os_.unmarshal_int();
		weight = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
			return true;

		if (_o1_ is ScGetActivityNotice)
		{
			ScGetActivityNotice _o_ = (ScGetActivityNotice)_o1_;
			if (noticeid != _o_.noticeid) return false;
			if (!title.Equals(_o_.title)) return false;
			if (!subtitle.Equals(_o_.subtitle)) return false;
			if (!content.Equals(_o_.content)) return false;
			if (activitytype != _o_.activitytype) return false;
			if (status != _o_.status) return false;
			if (desttime != _o_.desttime) return false;
			if (weight != _o_.weight) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h=0;
		__h += noticeid;
		__h += title.GetHashCode();
		__h += subtitle.GetHashCode();
		__h += content.GetHashCode();
		__h += activitytype;
		__h += status;
		__h += desttime;
		__h += weight;
		return __h;
	}

	/// <summary>
	/// Strings are logged only as "T" plus their length, for example "T12", not their text.
	/// </summary>
	public override String ToString() 
	{
		StringBuilder __sb__=new StringBuilder();
		__sb__.Append("(");
		__sb__.Append(noticeid).Append(",");
		__sb__.Append("T").Append(title.Length).Append(",");
		__sb__.Append("T").Append(subtitle.Length).Append(",");
		__sb__.Append("T").Append(content.Length).Append(",");
		__sb__.Append(activitytype).Append(",");
		__sb__.Append(status).Append(",");
		__sb__.Append(desttime).Append(",");
		__sb__.Append(weight).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public class Factory : IFactory
	{
		public Factory() {}
		public Protocol Create()
		{
			return new ScGetActivityNotice();
		}
	}
} }
