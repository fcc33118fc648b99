/*
 * Network message carrying one Vec3 position. The default constructor allocates pos so unmarshal
 * can decode into it in place. process converts the Vec3 with BeanConverter.toVector3 and passes
 * the result to ClientManager.BombPos, but only while an undisposed Level exists.
 */
using com.syvanex.io;
using System;
using System.Text;
using xio;

namespace com.syvanex.gclient
{
	public class ScBombPos : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441927;
		
		public Vec3 pos;
		
		public ScBombPos()
		{
			pos=new Vec3();
		}
		
		/// <summary>
		/// Stores the given Vec3 by reference; pos must not be null, since unmarshal, _validator_
		/// and Equals all call into it.
		/// </summary>
		public ScBombPos( Vec3 _pos_ )
		{
			this.pos=_pos_;
		}
		
		protected override void process()
        {
			if(Level.Instance != null && !Level.Instance.disposed)
            	ClientManager.BombPos(BeanConverter.toVector3(pos));
        }

		public override int getType()
        {
            return PROTOCOL_TYPE;
        }
        
        
    	public bool _validator_()
	    {
			if(!pos._validator_())
				return false;
	    	return true;
	    }
	    
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			_os_.marshal(this.pos);
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			// Decodes into the existing pos object instead of replacing it, so a Vec3 shared
			// through the constructor would be overwritten.
			this.pos.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBombPos)
			{
				ScBombPos _o_ = (ScBombPos)_o1_;
				if (!this.pos.Equals(_o_.pos)) return false;
				return true;
			}
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.pos.GetHashCode();
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	/// <summary>
    	/// Delegates entirely to Vec3.CompareTo, so the order is whatever that type defines.
    	/// </summary>
    	public int CompareTo(ScBombPos _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.pos.CompareTo(_o_.pos);
			if (_c_ != 0) return _c_;
			return _c_;
		}
    	
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBombPos();
            }
        }
    }
}
