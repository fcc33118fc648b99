/*
 * Carries two ints, id and retcode, as a message that process passes to SocietyManager.Response.
 * marshal and unmarshal move them in that order. Equals, GetHashCode and CompareTo also work field
 * by field, id first.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScKickoutRet : xio.Protocol
	{
		protected override void process()
		{
			SocietyManager.Response(this);
		}
		
		public const int PROTOCOL_TYPE = 1310740;

		/// <summary>
		/// Named value declared beside retcode. Nothing in this class checks retcode against it.
		/// </summary>
		public const int ERR_AUTH = 1;
		public int id;
		public int retcode;

		public ScKickoutRet()
		{
		}

		public ScKickoutRet(int _id_, int _retcode_)
		{
			this.id = _id_;
			this.retcode = _retcode_;
		}

		public override int getType()
		{
			return 1310740;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.id);
			_os_.marshal(this.retcode);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.retcode = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScKickoutRet)
			{
				var _o_ = (ScKickoutRet)_o1_;
				if (this.id != _o_.id)
				{
					return false;
				}
				if (this.retcode != _o_.retcode)
				{
					return false;
				}
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			// Plain sum of the fields, so id 3 with retcode 1 and id 1 with retcode 3 both hash to
			// 4. Equal objects still get equal hashes.
			int _h_ = 0;
			_h_ += this.id;
			_h_ += this.retcode;
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.id).Append(",");
			_sb_.Append(this.retcode).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Orders by id and then by retcode, by subtracting: id 7 against id 4 gives 3, so this one
		/// sorts after.
		/// </summary>
		public int CompareTo(ScKickoutRet _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = this.retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScKickoutRet();
			}
		}
	}
}
