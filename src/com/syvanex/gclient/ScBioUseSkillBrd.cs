/*
 * Network message pairing a role id with a skill id. marshal writes roleid then skillid, unmarshal
 * reads them back in that order, and process forwards the decoded message to
 * ClientManager.Response. Equals, GetHashCode and CompareTo all use both fields.
 */
using com.syvanex.io;
using System;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
	public class ScBioUseSkillBrd : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441965;
		
		public int roleid; 
		
		public int skillid; 
		
		public ScBioUseSkillBrd()
		{
			
		}
		
		/// <summary>
		/// Sets both fields directly, with no checks on their values.
		/// </summary>
		public ScBioUseSkillBrd( int _roleid_,int _skillid_ )
		{
			this.roleid=_roleid_;
			this.skillid=_skillid_;
		}
		
		protected override void process()
        {
            ClientManager.Response(this);
        }

		public override int getType()
        {
            return PROTOCOL_TYPE;
        }
        
        
    	public bool _validator_()
	    {
	    	return true;
	    }
	    
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			_os_.marshal(this.roleid);
			_os_.marshal(this.skillid);
            return _os_;
        }

		/// <summary>
		/// Reads exactly two ints, so whatever follows this message in the stream begins right
		/// after skillid.
		/// </summary>
		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.roleid=_os_.unmarshal_int();
			this.skillid=_os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBioUseSkillBrd)
			{
				ScBioUseSkillBrd _o_ = (ScBioUseSkillBrd)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.skillid != _o_.skillid) return false;
				return true;
			}
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.skillid;
            return _h_;
        }

        /// <summary>
        /// Role 4 with skill 10 prints as "(4,10,)".
        /// </summary>
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.skillid).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	/// <summary>
    	/// Orders by roleid, then by skillid; equal role ids such as (4,10) against (4,7) give 3
    	/// from the skill ids.
    	/// </summary>
    	public int CompareTo(ScBioUseSkillBrd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (_c_ != 0) return _c_;
			_c_ = this.skillid - _o_.skillid;
			if (_c_ != 0) return _c_;
			return _c_;
		}
    	
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBioUseSkillBrd();
            }
        }
    }
}
