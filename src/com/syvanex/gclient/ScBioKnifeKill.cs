/*
 * Network message holding two role ids, roleid and killedid. The stream carries no field tags, so
 * unmarshal must read them in the same order marshal writes them. process forwards the whole
 * decoded message to ClientManager.Response.
 */
using com.syvanex.io;
using System;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
	public class ScBioKnifeKill : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441968;
		
		public int roleid; 
		
		public int killedid; 
		
		public ScBioKnifeKill()
		{
			
		}
		
		public ScBioKnifeKill( int _roleid_,int _killedid_ )
		{
			this.roleid=_roleid_;
			this.killedid=_killedid_;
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
	    
		/// <summary>
		/// Field order here is the wire layout; swapping these two lines would make the receiver
		/// read roleid as killedid.
		/// </summary>
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			_os_.marshal(this.roleid);
			_os_.marshal(this.killedid);
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.roleid=_os_.unmarshal_int();
			this.killedid=_os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBioKnifeKill)
			{
				ScBioKnifeKill _o_ = (ScBioKnifeKill)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.killedid != _o_.killedid) return false;
				return true;
			}
            return false;
        }

        /// <summary>
        /// Sums both fields, so (3,5) and (5,3) hash alike, while Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.killedid;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.killedid).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	/// <summary>
    	/// Orders by roleid first and uses killedid only when the role ids are equal; for example
    	/// (2,9) sorts before (3,1) because 2-3 is negative.
    	/// </summary>
    	public int CompareTo(ScBioKnifeKill _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (_c_ != 0) return _c_;
			_c_ = this.killedid - _o_.killedid;
			if (_c_ != 0) return _c_;
			return _c_;
		}
    	
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBioKnifeKill();
            }
        }
    }
}
