/*
 * Network message holding a remaintime and a side, both ints written and read in that order.
 * process forwards them to ClientManager.Prepare only while Level.Instance exists and is not
 * disposed. Equality, hashing and ordering use both fields, with remaintime first.
 */
using com.syvanex.io;
using System;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
	public class ScBornPrepare : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441912;
		
		public int remaintime; 
		
		public int side; 
		
		public ScBornPrepare()
		{
			
		}
		
		public ScBornPrepare( int _remaintime_,int _side_ )
		{
			this.remaintime=_remaintime_;
			this.side=_side_;
		}
		
		protected override void process()
        {
			// Without an undisposed level the message is dropped, so a prepare that arrives before
			// a level exists has no effect.
			if(Level.Instance != null && !Level.Instance.disposed)
            	ClientManager.Prepare(remaintime, side);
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
			_os_.marshal(this.remaintime);
			_os_.marshal(this.side);
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.remaintime=_os_.unmarshal_int();
			this.side=_os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBornPrepare)
			{
				ScBornPrepare _o_ = (ScBornPrepare)_o1_;
				if (this.remaintime != _o_.remaintime) return false;
				if (this.side != _o_.side) return false;
				return true;
			}
            return false;
        }

        /// <summary>
        /// Sum of both fields: remaintime 30 on side 1 hashes to 31, as does 29 on side 2.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.remaintime;
			_h_ += this.side;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			// Remaintime 30 on side 1 prints "(30,1,)".
			_sb_.Append(this.remaintime).Append(",");
			_sb_.Append(this.side).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	/// <summary>
    	/// Sorts by remaintime first: (30,1) against (10,2) returns 20, and side is never compared.
    	/// </summary>
    	public int CompareTo(ScBornPrepare _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.remaintime - _o_.remaintime;
			if (_c_ != 0) return _c_;
			_c_ = this.side - _o_.side;
			if (_c_ != 0) return _c_;
			return _c_;
		}
    	
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBornPrepare();
            }
        }
    }
}
