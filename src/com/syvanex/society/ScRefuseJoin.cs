/*
 * Wraps a society id and a society name into a message that marshal writes and unmarshal reads in
 * the same order, id first, and process hands the decoded message to SocietyManager.Response.
 * Equality and hashing use both fields, and the nested Factory returns an empty instance for
 * decoding.
 */
using System;
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	public class ScRefuseJoin : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310746;
		public   int societyid;
		public string societyname;

		public ScRefuseJoin()
		{
			// The default constructor makes societyname empty, not null, because Equals,
			// GetHashCode and ToString call members on it. The two-argument constructor stores
			// whatever it is given.
			societyname = string.Empty;
		}

		public ScRefuseJoin(int _societyid_, string _societyname_)
		{
			this.societyid = _societyid_;
			this.societyname = _societyname_;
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

		/// <summary>
		/// Returns true whatever the fields hold; neither value is range-checked.
		/// </summary>
		public bool _validator_()
		{
			return true
			;
		}


		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.societyid);
			_os_.marshal(this.societyname, "utf-16");
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.societyid = _os_.unmarshal_int();
			this.societyname = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRefuseJoin)
			{
				ScRefuseJoin _o_ = (ScRefuseJoin)_o1_;
				if (this.societyid != _o_.societyid) return false;
				if (!this.societyname.Equals(_o_.societyname)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			// Sums the id with the name's hash, so two messages that Equals accepts always get the
			// same hash.
			__h__ += this.societyid;
			__h__ += this.societyname.GetHashCode();
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(societyid).Append(",");
			// Shows the name only as T plus its length: society 12 named "North" prints
			// "(12,T5,)".
			__sb__.Append("T").Append(this.societyname.Length).Append(",");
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
				return new ScRefuseJoin();
			}
		}
	}
}
