/*
 * Network message carrying equipindex, actorid and an int-to-int equipmap. marshal writes the two
 * ints and then the map as a count followed by key/value pairs, and unmarshal reads the same
 * sequence back into the instance. Equality, hashing and ToString cover all three fields.
 */
using com.syvanex.io;
using System;
using System.Text;
using System.Collections.Generic;
using xio;

namespace com.syvanex.gclient
{
	public class ScChooseEquipRes : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441914;
		
		public int equipindex; 
		
		public int actorid; 
		
		public Dictionary<int, int> equipmap;
		
		/// <summary>
		/// Allocates the map so unmarshal can add to it; the parameterized constructor instead
		/// keeps the caller's dictionary, which must not be null for marshal to work.
		/// </summary>
		public ScChooseEquipRes()
		{
			equipmap = new Dictionary<int, int>();
		}
		
		public ScChooseEquipRes( int _equipindex_,int _actorid_,Dictionary<int, int> _equipmap_ )
		{
			this.equipindex=_equipindex_;
			this.actorid=_actorid_;
			this.equipmap=_equipmap_;
		}
		
		protected override void process()
        {
			
        }

		public override int getType()
        {
            return PROTOCOL_TYPE;
        }
        
        
    	/// <summary>
    	/// Always passes; neither the ids nor the map entries are checked.
    	/// </summary>
    	public bool _validator_()
	    {
	    	return true;
	    }
	    
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			_os_.marshal(this.equipindex);
			_os_.marshal(this.actorid);
			// The count goes first so the reader knows how many pairs follow; the entries {1:10,
			// 2:20} write 2, then 1, 10, 2, 20 in enumeration order.
			_os_.compact_uint32(equipmap.Count);
			foreach(KeyValuePair<int, int> _v_ in equipmap) 
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.equipindex=_os_.unmarshal_int();
			this.actorid=_os_.unmarshal_int();
			{
				for(int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
				{
					int _k_;
					int _v_;
					_k_ = _os_.unmarshal_int();
					_v_ = _os_.unmarshal_int();
					// A key repeated in the stream makes Dictionary.Add throw ArgumentException,
					// which stops decoding partway.
					equipmap.Add(_k_, _v_);
				}
			}
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScChooseEquipRes)
			{
				ScChooseEquipRes _o_ = (ScChooseEquipRes)_o1_;
				if (this.equipindex != _o_.equipindex) return false;
				if (this.actorid != _o_.actorid) return false;
				if (!this.equipmap.Equals(_o_.equipmap)) return false;
				return true;
			}
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.equipindex;
			_h_ += this.actorid;
			_h_ += this.equipmap.GetHashCode();
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.equipindex).Append(",");
			_sb_.Append(this.actorid).Append(",");
			_sb_.Append(this.equipmap).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScChooseEquipRes();
            }
        }
    }
}
