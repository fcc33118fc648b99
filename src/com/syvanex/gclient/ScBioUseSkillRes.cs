/*
 * Network message that reports a result code together with a skill id. The two ints travel as
 * result, then skillid. process passes the decoded message to ClientManager.Response, and the
 * public constants name the result values 0, 1 and 2.
 */
using com.syvanex.io;
using System;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
	public class ScBioUseSkillRes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441964;
		
        public const int SUCCESS = 0;
    
        public const int ERR_CD = 1;
    
        public const int ERR_NOTEXIST = 2;
    
		/// <summary>
		/// Sent as a plain int; neither unmarshal nor _validator_ limits it to the three named
		/// constants, so other values pass through unchanged.
		/// </summary>
		public int result; 
		
		public int skillid; 
		
		public ScBioUseSkillRes()
		{
			
		}
		
		public ScBioUseSkillRes( int _result_,int _skillid_ )
		{
			this.result=_result_;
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
			_os_.marshal(this.result);
			_os_.marshal(this.skillid);
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.result=_os_.unmarshal_int();
			this.skillid=_os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBioUseSkillRes)
			{
				ScBioUseSkillRes _o_ = (ScBioUseSkillRes)_o1_;
				if (this.result != _o_.result) return false;
				if (this.skillid != _o_.skillid) return false;
				return true;
			}
            return false;
        }

        /// <summary>
        /// Adds result and skillid, so result 1 with skill 5 hashes the same as result 0 with skill
        /// 6.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.result;
			_h_ += this.skillid;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.result).Append(",");
			_sb_.Append(this.skillid).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	/// <summary>
    	/// Sorts by result before skillid, so a SUCCESS (0) entry comes ahead of an ERR_CD (1)
    	/// entry whatever their skill ids, e.g. (0,99) before (1,1).
    	/// </summary>
    	public int CompareTo(ScBioUseSkillRes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.result - _o_.result;
			if (_c_ != 0) return _c_;
			_c_ = this.skillid - _o_.skillid;
			if (_c_ != 0) return _c_;
			return _c_;
		}
    	
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBioUseSkillRes();
            }
        }
    }
}
