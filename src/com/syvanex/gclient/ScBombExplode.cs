/*
 * Network message describing an explosion: a roleid, a grenadeid and a list of TargetDamage
 * entries. The list is written as a count followed by each entry, and unmarshal rebuilds it by
 * decoding one new TargetDamage per counted entry. process forwards the three values to
 * ClientManager.BombExplode only while a Level instance exists and is not disposed; otherwise the
 * message is dropped.
 */
using com.syvanex.io;
using System;
using System.Text;
using System.Collections.Generic;
using xio;

namespace com.syvanex.gclient
{
	public class ScBombExplode : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441928;
		
		public int roleid; 
		
		public int grenadeid; 
		
		public List<TargetDamage> targets;
		
		public ScBombExplode()
		{
			targets = new List<TargetDamage>();
		}
		
		/// <summary>
		/// Keeps the caller's list reference; targets must not be null, because marshal,
		/// _validator_ and GetHashCode all dereference it.
		/// </summary>
		public ScBombExplode( int _roleid_,int _grenadeid_,List<TargetDamage> _targets_ )
		{
			this.roleid=_roleid_;
			this.grenadeid=_grenadeid_;
			this.targets=_targets_;
		}
		
		protected override void process()
        {
			if(Level.Instance != null && !Level.Instance.disposed)
            	ClientManager.BombExplode(roleid, grenadeid, targets);
        }

		public override int getType()
        {
            return PROTOCOL_TYPE;
        }
        
        
    	/// <summary>
    	/// Valid only when every target passes its own check; an empty list is valid.
    	/// </summary>
    	public bool _validator_()
	    {
			foreach(TargetDamage _v_ in targets)
			{
				if(!_v_._validator_())
					return false;
			}
	    	return true;
	    }
	    
		public override OctetsStream marshal( OctetsStream _os_ )
        {
			_os_.marshal(this.roleid);
			_os_.marshal(this.grenadeid);
			// The count must come before the entries so the reader knows how many TargetDamage
			// values to decode; three targets write 3 followed by three entries.
			_os_.compact_uint32(targets.Count);
			foreach(TargetDamage _v_ in this.targets)
			{
				_os_.marshal(_v_);
			}
            return _os_;
        }

		public override OctetsStream unmarshal( OctetsStream _os_ )
        {
			this.roleid=_os_.unmarshal_int();
			this.grenadeid=_os_.unmarshal_int();
			{
				// Counts down from the decoded count, so a count of 0 adds nothing; entries are
				// appended to whatever targets already holds.
				for(int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
				{
					TargetDamage _v_ = new TargetDamage();
					_v_.unmarshal(_os_);
					targets.Add(_v_);
				}
			}
            return _os_;
        }

        public override bool Equals( System.Object _o1_ )
        {
            if (_o1_ == this) return true;
			if (_o1_ is ScBombExplode)
			{
				ScBombExplode _o_ = (ScBombExplode)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (this.grenadeid != _o_.grenadeid) return false;
				if (!this.targets.Equals(_o_.targets)) return false;
				return true;
			}
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.grenadeid;
			_h_ += this.targets.GetHashCode();
            return _h_;
        }

        public override String ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.grenadeid).Append(",");
			_sb_.Append(this.targets).Append(",");
			_sb_.Append(")");
            return _sb_.ToString();
        }
		
    	public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
	    			return new ScBombExplode();
            }
        }
    }
}
