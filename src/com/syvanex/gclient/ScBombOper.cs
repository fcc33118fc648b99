/*
 * Network message pairing a role id with an operate code, written as two ints in that order.
 * process passes both values to ClientManager.BombOper only while Level.Instance is set and not
 * disposed; otherwise the message has no effect.
 */
using com.syvanex.io;
using System;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
	public class ScBombOper : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441926;
		
		public int roleid; 
		
		public int operate; 
		
		public ScBombOper()
		{
			
		}
		
		public ScBombOper( int _roleid_,int _operate_ )
		{
			this.roleid=_roleid_;
			this.operate=_operate_;
		}
		
		protected override void process()
        {
			// The null test must come first; because && short-circuits, disposed is never read
			// when there is no level.
			if(Level.Instance != null && !Level.Instance.disposed)
            	ClientManager.BombOper(roleid, operate);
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
		/// Writes roleid before operate, matching the read order in unmarshal.
		/// </summary>
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			_os_.marshal(this.roleid);
			_os_.marshal(this.operate);
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.roleid=_os_.unmarshal_int();
			this.operate=_os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBombOper)
			{
				ScBombOper _o_ = (ScBombOper)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.operate != _o_.operate) return false;
				return true;
			}
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.operate;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			// Prints as "(roleid,operate,)", e.g. "(7,2,)".
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.operate).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	/// <summary>
    	/// Orders by roleid, then by operate; (7,1) against (7,2) returns -1.
    	/// </summary>
    	public int CompareTo(ScBombOper _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (_c_ != 0) return _c_;
			_c_ = this.operate - _o_.operate;
			if (_c_ != 0) return _c_;
			return _c_;
		}
    	
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBombOper();
            }
        }
    }
}
