/*
 * Network message for a role's spawn, carrying roleid, a Vec3 pos, a Vec4 quat, actorid, hp,
 * several int stats, an int-to-int equipmap, bornidx, bullet counts, fullhp, fullac and side.
 * marshal writes the fields in declaration order, with the map in the middle as a count followed
 * by key/value pairs. unmarshal reads them back in exactly that sequence into the objects the
 * default constructor allocated. process hands the whole decoded message to VirtualServer.Born.
 */
using com.syvanex.io;
using System;
using System.Text;
using System.Collections.Generic;
using xio;

namespace com.syvanex.gclient
{
	public class ScBorn : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441915;
		
		public int roleid; 
		
		public Vec3 pos;
		
		public Vec4 quat;
		
		public int actorid; 
		
		public float hp; 
		
		public int ac; 
		
		public int sapihp; 
		
		public int starscore; 
		
		public Dictionary<int, int> equipmap;
		
		public int bornidx; 
		
		public int mainbullet; 
		
		public int minorbullet; 
		
		public float fullhp; 
		
		public int fullac; 
		
		public int side; 
		
		/// <summary>
		/// Allocates pos, quat and equipmap so unmarshal can fill them in place; Factory relies on
		/// this constructor.
		/// </summary>
		public ScBorn()
		{
			pos=new Vec3();
			quat=new Vec4();
			equipmap = new Dictionary<int, int>();
		}
		
		/// <summary>
		/// Takes all fifteen fields in wire order; the objects passed for pos, quat and equipmap
		/// are stored by reference, not copied.
		/// </summary>
		public ScBorn( int _roleid_,Vec3 _pos_,Vec4 _quat_,int _actorid_,float _hp_,int _ac_,int _sapihp_,int _starscore_,Dictionary<int, int> _equipmap_,int _bornidx_,int _mainbullet_,int _minorbullet_,float _fullhp_,int _fullac_,int _side_ )
		{
			this.roleid=_roleid_;
			this.pos=_pos_;
			this.quat=_quat_;
			this.actorid=_actorid_;
			this.hp=_hp_;
			this.ac=_ac_;
			this.sapihp=_sapihp_;
			this.starscore=_starscore_;
			this.equipmap=_equipmap_;
			this.bornidx=_bornidx_;
			this.mainbullet=_mainbullet_;
			this.minorbullet=_minorbullet_;
			this.fullhp=_fullhp_;
			this.fullac=_fullac_;
			this.side=_side_;
		}
		
		protected override void process()
        {
            VirtualServer.Born(this);
        }

		public override int getType()
        {
            return PROTOCOL_TYPE;
        }
        
        
    	/// <summary>
    	/// Checks only the two vector fields; the numeric fields and map entries are not
    	/// range-checked.
    	/// </summary>
    	public bool _validator_()
	    {
			if(!pos._validator_())
				return false;
			if(!quat._validator_())
				return false;
	    	return true;
	    }
	    
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			_os_.marshal(this.roleid);
			_os_.marshal(this.pos);
			_os_.marshal(this.quat);
			_os_.marshal(this.actorid);
			_os_.marshal(this.hp);
			_os_.marshal(this.ac);
			_os_.marshal(this.sapihp);
			_os_.marshal(this.starscore);
			// The map count sits between starscore and bornidx, so a reader that skipped the map
			// would misread bornidx and everything after it; an empty map writes just a zero
			// count.
			_os_.compact_uint32(equipmap.Count);
			// Pairs go out in the dictionary's enumeration order; the receiver adds them by key,
			// so that order does not affect the decoded map.
			foreach(KeyValuePair<int, int> _v_ in equipmap) 
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.marshal(this.bornidx);
			_os_.marshal(this.mainbullet);
			_os_.marshal(this.minorbullet);
			_os_.marshal(this.fullhp);
			_os_.marshal(this.fullac);
			_os_.marshal(this.side);
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.roleid=_os_.unmarshal_int();
			this.pos.unmarshal(_os_);
			this.quat.unmarshal(_os_);
			this.actorid=_os_.unmarshal_int();
			// hp and fullhp are the only floats; reading either with unmarshal_int would shift
			// every later field.
			this.hp=_os_.unmarshal_float();
			this.ac=_os_.unmarshal_int();
			this.sapihp=_os_.unmarshal_int();
			this.starscore=_os_.unmarshal_int();
			{
				for(int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
				{
					int _k_;
					int _v_;
					_k_ = _os_.unmarshal_int();
					_v_ = _os_.unmarshal_int();
					// Dictionary.Add throws ArgumentException on a duplicate key, so a stream that
					// lists a key twice aborts decoding; pairs are also added to any entries
					// already present.
					equipmap.Add(_k_, _v_);
				}
			}
			this.bornidx=_os_.unmarshal_int();
			this.mainbullet=_os_.unmarshal_int();
			this.minorbullet=_os_.unmarshal_int();
			this.fullhp=_os_.unmarshal_float();
			this.fullac=_os_.unmarshal_int();
			this.side=_os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBorn)
			{
				ScBorn _o_ = (ScBorn)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (!this.pos.Equals(_o_.pos)) return false;
				if (!this.quat.Equals(_o_.quat)) return false;
				if (this.actorid != _o_.actorid) return false;
				if (this.hp != _o_.hp) return false;
				if (this.ac != _o_.ac) return false;
				if (this.sapihp != _o_.sapihp) return false;
				if (this.starscore != _o_.starscore) return false;
				if (!this.equipmap.Equals(_o_.equipmap)) return false;
				if (this.bornidx != _o_.bornidx) return false;
				if (this.mainbullet != _o_.mainbullet) return false;
				if (this.minorbullet != _o_.minorbullet) return false;
				if (this.fullhp != _o_.fullhp) return false;
				if (this.fullac != _o_.fullac) return false;
				if (this.side != _o_.side) return false;
				return true;
			}
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.pos.GetHashCode();
			_h_ += this.quat.GetHashCode();
			_h_ += this.actorid;
			// The float is truncated toward zero before it is added, so hp 99.9 contributes 99,
			// the same as hp 99.1.
			_h_ += (int)this.hp;
			_h_ += this.ac;
			_h_ += this.sapihp;
			_h_ += this.starscore;
			_h_ += this.equipmap.GetHashCode();
			_h_ += this.bornidx;
			_h_ += this.mainbullet;
			_h_ += this.minorbullet;
			_h_ += (int)this.fullhp;
			_h_ += this.fullac;
			_h_ += this.side;
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(this.quat).Append(",");
			_sb_.Append(this.actorid).Append(",");
			_sb_.Append(this.hp).Append(",");
			_sb_.Append(this.ac).Append(",");
			_sb_.Append(this.sapihp).Append(",");
			_sb_.Append(this.starscore).Append(",");
			_sb_.Append(this.equipmap).Append(",");
			_sb_.Append(this.bornidx).Append(",");
			_sb_.Append(this.mainbullet).Append(",");
			_sb_.Append(this.minorbullet).Append(",");
			_sb_.Append(this.fullhp).Append(",");
			_sb_.Append(this.fullac).Append(",");
			_sb_.Append(this.side).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBorn();
            }
        }
    }
}
