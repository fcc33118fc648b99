/*
 * Carries one role id as a network message. marshal writes it to an OctetsStream and unmarshal
 * reads it back, and process hands the decoded message to ClientManager.Response. Equality,
 * hashing, ordering and ToString are all built from that single int.
 */
using com.syvanex.io;
using System;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
	public class ScBioInfected : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441958;
		
		public int roleid; 
		
		public ScBioInfected()
		{
			
		}
		
		public ScBioInfected( int _roleid_ )
		{
			this.roleid=_roleid_;
		}
		
		protected override void process()
        {
            ClientManager.Response(this);
        }

		public override int getType()
        {
            return PROTOCOL_TYPE;
        }
        
        
    	/// <summary>
    	/// Always passes, since the lone int field has no range to check.
    	/// </summary>
    	public bool _validator_()
	    {
	    	return true;
	    }
	    
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			_os_.marshal(this.roleid);
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.roleid=_os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBioInfected)
			{
				ScBioInfected _o_ = (ScBioInfected)_o1_;
				if (this.roleid != _o_.roleid) return false;
				return true;
			}
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.roleid;
            return _h_;
        }

        /// <summary>
        /// A role id of 42 prints as "(42,)", with a comma after the last field.
        /// </summary>
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	public int CompareTo(ScBioInfected _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (_c_ != 0) return _c_;
			return _c_;
		}
    	
    	/// <summary>
    	/// Returns an empty instance for unmarshal to fill in.
    	/// </summary>
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBioInfected();
            }
        }
    }
}
