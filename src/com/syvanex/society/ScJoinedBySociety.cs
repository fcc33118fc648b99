/*
 * Carries a society name and an icon number as one network message. marshal writes the name as a
 * UTF-16 string and then the icon as an int, and unmarshal reads them back in that same order.
 * process hands the received message to SocietyManager.Response. The default constructor sets the
 * name to an empty string, so Equals, GetHashCode and ToString have a string to call into on an
 * instance built that way.
 */
using System;
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.society
{
	public class ScJoinedBySociety : xio.Protocol
	{
		protected override void process()
		{
			SocietyManager.Response(this);
		}
		
		/// <summary>
		/// getType returns this same literal, so the two must be changed together.
		/// </summary>
		public const int PROTOCOL_TYPE = 1310749;

		public string societyname;
		public int societyicon;

		public ScJoinedBySociety()
		{
			societyname = string.Empty;
		}

		public ScJoinedBySociety(string _societyname_, int _societyicon_)
		{
			this.societyname = _societyname_;
			this.societyicon = _societyicon_;
		}

		public override int getType()
		{
			return 1310749;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Field order here must match unmarshal exactly, because the stream carries no field
			// names.
			_os_.marshal(this.societyname, "utf-16");
			_os_.marshal(this.societyicon);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.societyname = _os_.unmarshal_String("utf-16");
			this.societyicon = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScJoinedBySociety)
			{
				var _o_ = (ScJoinedBySociety)_o1_;
				if (!this.societyname.Equals((_o_.societyname)))
				{
					return false;
				}
				if (this.societyicon != _o_.societyicon)
				{
					return false;
				}
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.societyname.GetHashCode();
			_h_ += this.societyicon;
			return _h_;
		}

		public override string ToString()
		{
			var _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Writes T and the name's length, not the name itself: a five-character name gives T5.
			_sb_.Append("T").Append(this.societyname.Length).Append(",");
			_sb_.Append(this.societyicon).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public Protocol Create()
			{
				return new ScJoinedBySociety();
			}
		}
	}
}
