/*
 * Records the damage one shot dealt to one target. It holds an id, a float hpdamage, three ints
 * (acdamage, sapihpdamage, hitpart), two Vec3 positions and a float sd. marshal and unmarshal walk
 * the fields in the same order, and the nested vectors are the only parts validation checks.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.gclient{
	public class TargetDamage : Marshal{

		public int targetid ;
		public float hpdamage ;
		public int acdamage ;
		public int sapihpdamage ;
		public int hitpart ;
		public Vec3 hitpos ;
		public Vec3 targetpos ;
		public float sd ;
		/// <summary>
		/// Both vectors are created here because unmarshal reads into the existing objects. The
		/// numeric fields start at zero.
		/// </summary>
		public TargetDamage()  {
			hitpos = new Vec3();
			targetpos = new Vec3();
		}		
		public TargetDamage(int _targetid_ ,float _hpdamage_ ,int _acdamage_ ,int _sapihpdamage_ ,int _hitpart_ ,Vec3 _hitpos_ ,Vec3 _targetpos_ ,float _sd_)  {
			targetid = _targetid_ ;
			hpdamage = _hpdamage_ ;
			acdamage = _acdamage_ ;
			sapihpdamage = _sapihpdamage_ ;
			hitpart = _hitpart_ ;
			hitpos = _hitpos_ ;
			targetpos = _targetpos_ ;
			sd = _sd_ ;
		}
		
		public bool _validator_()  {
			if (!hitpos._validator_()) return false;
			if (!targetpos._validator_()) return false;
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.targetid);
			// hpdamage sits between targetid and acdamage on both sides. Moving it on one side
			// only would shift where every later field is read.
			_os_.marshal(this.hpdamage);
			_os_.marshal(this.acdamage);
			_os_.marshal(this.sapihpdamage);
			_os_.marshal(this.hitpart);
			_os_.marshal(this.hitpos);
			_os_.marshal(this.targetpos);
			_os_.marshal(this.sd);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.targetid = _os_.unmarshal_int();
			this.hpdamage = _os_.unmarshal_float();
			this.acdamage = _os_.unmarshal_int();
			this.sapihpdamage = _os_.unmarshal_int();
			this.hitpart = _os_.unmarshal_int();
			// The two vectors read their own components in place, hitpos before targetpos, as in
			// marshal.
			this.hitpos.unmarshal(_os_);
			this.targetpos.unmarshal(_os_);
			this.sd = _os_.unmarshal_float();
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is TargetDamage)  {
				TargetDamage _o_ = (TargetDamage)_o1_;
				if (targetid != _o_.targetid)
					return false;
				// Floats are compared with !=. A NaN value therefore never matches another
				// instance, and the record equals only itself by reference.
				if (hpdamage != _o_.hpdamage)
					return false;
				if (acdamage != _o_.acdamage)
					return false;
				if (sapihpdamage != _o_.sapihpdamage)
					return false;
				if (hitpart != _o_.hitpart)
					return false;
				if (!hitpos.Equals(_o_.hitpos))
					return false;
				if (!targetpos.Equals(_o_.targetpos))
					return false;
				if (sd != _o_.sd)
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.targetid;
			// Casting the float truncates toward zero, so hpdamage values of 2.2 and 2.7 both add
			// 2. Values equal under Equals still hash alike.
			_h_ += (int)this.hpdamage;
			_h_ += this.acdamage;
			_h_ += this.sapihpdamage;
			_h_ += this.hitpart;
			_h_ += this.hitpos.GetHashCode();
			_h_ += this.targetpos.GetHashCode();
			// sd is truncated the same way, so any sd between -1 and 1 adds 0.
			_h_ += (int)this.sd;
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.targetid).Append(",");
			sb.Append(this.hpdamage).Append(",");
			sb.Append(this.acdamage).Append(",");
			sb.Append(this.sapihpdamage).Append(",");
			sb.Append(this.hitpart).Append(",");
			sb.Append(this.hitpos).Append(",");
			sb.Append(this.targetpos).Append(",");
			sb.Append(this.sd).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
	
	}
}
