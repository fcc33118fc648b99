/*
 * Network message with three ints, roleid, protect and attackid, written and read in that fixed
 * order with no field tags, so marshal and unmarshal must change together. Decoded instances go
 * straight to ClientManager.Response. Equality, hashing and ordering use all three fields.
 */
using com.syvanex.io;
using System;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
	public class ScBioProtectLayer : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441966;
		
		public int roleid; 
		
		public int protect; 
		
		public int attackid; 
		
		public ScBioProtectLayer()
		{
			
		}
		
		public ScBioProtectLayer( int _roleid_,int _protect_,int _attackid_ )
		{
			this.roleid=_roleid_;
			this.protect=_protect_;
			this.attackid=_attackid_;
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
			_os_.marshal(this.protect);
			_os_.marshal(this.attackid);
            return _os_;
        }

		/// <summary>
		/// Overwrites every field, so a reused instance keeps nothing from an earlier message.
		/// </summary>
		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.roleid=_os_.unmarshal_int();
			this.protect=_os_.unmarshal_int();
			this.attackid=_os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBioProtectLayer)
			{
				ScBioProtectLayer _o_ = (ScBioProtectLayer)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.protect != _o_.protect) return false;
				if (this.attackid != _o_.attackid) return false;
				return true;
			}
            return false;
        }

        /// <summary>
        /// Plain sum of the three fields, so (1,2,3) gives 6; by default C# int addition wraps on
        /// overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.protect;
			_h_ += this.attackid;
            return _h_;
        }

        /// <summary>
        /// Three fields print as "(1,2,3,)".
        /// </summary>
        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.protect).Append(",");
			_sb_.Append(this.attackid).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	/// <summary>
    	/// Compares field by field in declaration order and returns at the first nonzero
    	/// difference: (1,5,0) against (1,2,9) returns 3 from protect and never looks at attackid.
    	/// </summary>
    	public int CompareTo(ScBioProtectLayer _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.roleid - _o_.roleid;
			if (_c_ != 0) return _c_;
			_c_ = this.protect - _o_.protect;
			if (_c_ != 0) return _c_;
			_c_ = this.attackid - _o_.attackid;
			if (_c_ != 0) return _c_;
			return _c_;
		}
    	
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBioProtectLayer();
            }
        }
    }
}
