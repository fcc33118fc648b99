/*
 * Network message carrying a list of int ids, encoded as a count followed by each id. process
 * passes the whole list to GlassCellManager.instance.Explode when that instance exists and
 * otherwise ignores the message.
 */
using com.syvanex.io;
using System;
using System.Text;
using System.Collections.Generic;
using xio;

namespace com.syvanex.gclient
{
	public class ScBrokenGlasses : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441999;
		
		public List<int> glasses;
		
		public ScBrokenGlasses()
		{
			glasses = new List<int>();
		}
		
		public ScBrokenGlasses( List<int> _glasses_ )
		{
			this.glasses=_glasses_;
		}
		
		protected override void process()
        {
			// Reads the static instance once into a local, so the null test and the call see the
			// same object.
			GlassCellManager instance = GlassCellManager.instance;

			if(instance != null)
			{
				instance.Explode(glasses);
			}
        }

		public override int getType()
        {
            return PROTOCOL_TYPE;
        }
        
        
    	/// <summary>
    	/// Always passes; the ids are not checked.
    	/// </summary>
    	public bool _validator_()
	    {
	    	return true;
	    }
	    
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			// An empty list writes only a zero count; the list 4, 9 writes 2, 4, 9.
			_os_.compact_uint32(glasses.Count);
			foreach(int _v_ in this.glasses)
			{
				_os_.marshal(_v_);
			}
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			{
				// Appends to glasses instead of replacing it, so decoding into a reused instance
				// would keep the earlier ids.
				for(int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
				{
					int _v_;
					_v_ = _os_.unmarshal_int();
					glasses.Add(_v_);
				}
			}
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBrokenGlasses)
			{
				ScBrokenGlasses _o_ = (ScBrokenGlasses)_o1_;
				if (!this.glasses.Equals(_o_.glasses)) return false;
				return true;
			}
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.glasses.GetHashCode();
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.glasses).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBrokenGlasses();
            }
        }
    }
}
