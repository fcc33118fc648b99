/*
 * Moves an id and a membertype between peers as two integers, marshalled and unmarshalled in the
 * same order, and hands the received message to SocietyManager.Response. Equals, GetHashCode and
 * CompareTo all work on the same two fields, so messages sort by id and then by membertype.
 */
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	public class ScRemoveAsign : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310744;
		public   int id;
		public   int membertype;

		/// <summary>
		/// Both fields start at 0 and unmarshal overwrites them, so the factory's blank instance is
		/// ready to decode.
		/// </summary>
		public ScRemoveAsign()
		{
		}

		public ScRemoveAsign(int _id_, int _membertype_)
		{
			this.id = _id_;
			this.membertype = _membertype_;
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
			// The wire layout is id then membertype. Reordering these two calls without changing
			// unmarshal would swap the values on the other side.
			_os_.marshal(this.id);
			_os_.marshal(this.membertype);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.membertype = _os_.unmarshal_int();
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScRemoveAsign)
			{
				ScRemoveAsign _o_ = (ScRemoveAsign)_o1_;
				if (this.id != _o_.id) return false;
				if (this.membertype != _o_.membertype) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.id;
			__h__ += this.membertype;
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(id).Append(",");
			// For example, id 4 with membertype 2 prints "(4,2,)", trailing comma included.
			__sb__.Append(membertype).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
		/*
		 * @return 0 if _o1_  == _o2_
					>0 if _o1_  > _o2_
					<0 if _o1_  < _o2_
		*/
		public int CompareTo(ScRemoveAsign _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Returns the raw id difference when the ids differ, so 10 against 14 gives -4. Only a
			// tie on id falls through to membertype.
			_c_ = this.id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = this.membertype - _o_.membertype;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScRemoveAsign();
			}
		}
	}
}
