/*
 * Carries an integer id and a name as one network message, writes them to an OctetsStream and
 * reads them back in the same order, and passes itself to SocietyManager.Response when processed.
 * The nested Factory supplies the blank instance that unmarshal then fills.
 */
using System;
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	public class ScQuit : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310739;
		public   int id;
		public string name;

		public ScQuit()
		{
			// Name starts empty rather than null because Equals, GetHashCode and ToString each
			// call a member on it, so a freshly created message can be compared, hashed and
			// logged.
			name = string.Empty;
		}

		public ScQuit(int _id_, string _name_)
		{
			this.id = _id_;
			this.name = _name_;
		}

		protected override void process()
        {
			// protocol handle
			SocietyManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true
			;
		}


		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.id);
			// The order here, id then name, must stay the same as in unmarshal, or the reader will
			// put the bytes into the wrong fields.
			_os_.marshal(this.name, "utf-16");
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.name = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScQuit)
			{
				ScQuit _o_ = (ScQuit)_o1_;
				if (this.id != _o_.id) return false;
				if (!this.name.Equals(_o_.name)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.id;
			__h__ += this.name.GetHashCode();
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(id).Append(",");
			// Logs only the name's length after a T, not its text: id 7 with name "abc" gives
			// "(7,T3,)", trailing comma included.
			__sb__.Append("T").Append(this.name.Length).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScQuit();
			}
		}
	}
}
