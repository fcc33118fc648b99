/*
 * Carries a mail summary as a fixed sequence of fields. The summary can be written to an
 * OctetsStream and read back, and it has value-based equality, hashing and a short text form.
 * marshal and unmarshal walk the same seven fields in the same order, so a summary written on one
 * side is rebuilt field by field on the other. Moving or inserting a field in only one of the two
 * methods misaligns every later read. The integer constants name values for the mailtype and
 * status fields.
 */
using System;
using System.Text;

namespace com.syvanex.mail{
//邮件信息摘要
public class MailSummuryInfo: com.syvanex.io.Marshal
{
	//邮件类
	public const int SYSTEM_MAIL = 1;
	//道具邮件类
	public const int SYSTEM_ITEMMAIL = 2;
	//公告类
	public const int SYSTEM_NOTICE = 3;
	//新
	public const int STATUS_NEW = 0;
	//旧
	public const int STATUS_READNOTGET = 1;
	//可删除
	public const int STATUS_CANDELETE = 2;
	//邮件id
	public int mailid;
	//邮件类型
	public int mailtype;
	//邮件状态
	public int status;
	//失效截止时间
	public int endtime;
	//发件人
	public string sender;
	//标题
	public string title;
	//附件个数
	public int attachnum;
	public MailSummuryInfo()
	{
		// Strings start empty rather than null so that Equals, GetHashCode and ToString can call
		// members on them before any unmarshal.
		sender = string.Empty;
		title = string.Empty;
	}

	//构造函数 mailid:邮件id mailtype:邮件类型 status:邮件状态 endtime:失效截止时间 sender:发件人 title:标题 attachnum:附件个数 
	public MailSummuryInfo(int _mailid_, int _mailtype_, int _status_, int _endtime_, string _sender_, string _title_, int _attachnum_)
	{
		this.mailid = _mailid_;
		this.mailtype = _mailtype_;
		this.status = _status_;
		this.endtime = _endtime_;
		this.sender = _sender_;
		this.title = _title_;
		this.attachnum = _attachnum_;
	}


	public bool _validator_()
	{
		return true;
	}
	/// <summary>
	/// Writes four ints, the two strings with the "utf-16" encoding name, then attachnum; unmarshal
	/// must read them back in exactly this order.
	/// </summary>
	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
	{
		_os_.marshal(this.mailid);
		_os_.marshal(this.mailtype);
		_os_.marshal(this.status);
		_os_.marshal(this.endtime);
		_os_.marshal(this.sender, "utf-16");
		_os_.marshal(this.title, "utf-16");
		_os_.marshal(this.attachnum);
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
	{
		this.mailid = _os_.unmarshal_int();
		this.mailtype = _os_.unmarshal_int();
		this.status = _os_.unmarshal_int();
		this.endtime = _os_.unmarshal_int();
		this.sender = _os_.unmarshal_String("utf-16");
		this.title = _os_.unmarshal_String("utf-16");
		this.attachnum = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is MailSummuryInfo){
			MailSummuryInfo _o_ = (MailSummuryInfo)_o1_;
			if (this.mailid != _o_.mailid) return false;
			if (this.mailtype != _o_.mailtype) return false;
			if (this.status != _o_.status) return false;
			if (this.endtime != _o_.endtime) return false;
			if (!this.sender.Equals(_o_.sender)) return false;
			if (!this.title.Equals(_o_.title)) return false;
			if (this.attachnum != _o_.attachnum) return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Adds every field into one int, which wraps on overflow in the default unchecked context;
	/// swapping values between two int fields gives the same hash, and Equals then tells the
	/// objects apart.
	/// </summary>
	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.mailid;
		_h_ += this.mailtype;
		_h_ += this.status;
		_h_ += this.endtime;
		_h_ += this.sender.GetHashCode();
		_h_ += this.title.GetHashCode();
		_h_ += this.attachnum;
		return _h_;
	}
	/// <summary>
	/// Prints the string fields only as T plus their length, not their text: sender "abc" and an
	/// empty title give "T3,T0". Every value, including the last, is followed by a comma before
	/// ")".
	/// </summary>
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(this.mailid).Append(",");
		_sb_.Append(this.mailtype).Append(",");
		_sb_.Append(this.status).Append(",");
		_sb_.Append(this.endtime).Append(",");
		_sb_.Append("T").Append(this.sender.Length).Append(",");
		_sb_.Append("T").Append(this.title.Length).Append(",");
		_sb_.Append(this.attachnum).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

}



}
