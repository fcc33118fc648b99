/*
 * Describes one mail attachment as a type code, an id and a count, marshaled in that order. The
 * constants list the type codes, and ordering sorts by type, then id, then count.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.mail{
	public class MailAttachInfo : Marshal ,IComparable<MailAttachInfo>{
		/* 附件类型 */
		public const int ITEM = 1;
		public const int GOLD = 2;
		public const int EXP = 3;
		public const int HONOR = 4;
		public const int STRENGTHPOINT = 5;
		public const int DIAMOND = 6;

		public int attachtype ;// 附件类型
		public int attachid ;// 附件 id
		/// <summary>
		/// num is not checked, so zero or negative values pass validation and serialize unchanged.
		/// </summary>
		public int num ;
		public MailAttachInfo()  {
		}		
		public MailAttachInfo(int _attachtype_ ,int _attachid_ ,int _num_)  {
			attachtype = _attachtype_ ;
			attachid = _attachid_ ;
			num = _num_ ;
		}
		
		public bool _validator_()  {
			// Always returns true, because attachtype is not checked against the constants and an
			// unknown code passes.
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.attachtype);
			_os_.marshal(this.attachid);
			_os_.marshal(this.num);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.attachtype = _os_.unmarshal_int();
			this.attachid = _os_.unmarshal_int();
			this.num = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is MailAttachInfo)  {
				MailAttachInfo _o_ = (MailAttachInfo)_o1_;
				if (attachtype != _o_.attachtype)
					return false;
				if (attachid != _o_.attachid)
					return false;
				if (num != _o_.num)
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.attachtype;
			_h_ += this.attachid;
			_h_ += this.num;
			// Type 1 with id 2 and type 2 with id 1 both sum to the same hash when num matches,
			// while Equals still separates them.
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.attachtype).Append(",");
			sb.Append(this.attachid).Append(",");
			sb.Append(this.num).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
		
		public int CompareTo(MailAttachInfo _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Attachments group by type first, so a GOLD attachment (2) sorts after any ITEM
			// attachment (1), whatever their ids, since 2 - 1 gives 1.
			_c_ = attachtype - _o_.attachtype;
			if (0 != _c_) return _c_;
			_c_ = attachid - _o_.attachid;
			if (0 != _c_) return _c_;
			_c_ = num - _o_.num;
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
