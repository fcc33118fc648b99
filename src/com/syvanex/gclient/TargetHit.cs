/*
 * Records one target struck by a shot: the target id, a float sd, a hit part code and two Vec3
 * positions, serialized in that order. ShootHit keeps a list of these, and the PART constants give
 * the hitpart codes.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.gclient{
	public class TargetHit : Marshal{
		// 1: 头部, 2: 胸口, 3: 腹位, 4: 腿, 5: 手臂
		public const int PART_HEAD = 1;  // 头部
		public const int PART_CHEST = 2;  // 胸口
		public const int PART_BELLY = 3;  // 腹位
		public const int PART_LEG = 4;  // 腿
		public const int PART_ARM = 5;  // 手臂

		public int targetid ;
		public float sd ;
		/// <summary>
		/// Meant to hold one of the PART codes 1 to 5, but nothing here checks the range. Any int
		/// passes validation and serialization.
		/// </summary>
		public int hitpart ;
		public Vec3 hitpos ;
		public Vec3 targetpos ;
		public TargetHit()  {
			// The vectors are allocated so unmarshal can fill them in place.
			hitpos = new Vec3();
			targetpos = new Vec3();
		}		
		public TargetHit(int _targetid_ ,float _sd_ ,int _hitpart_ ,Vec3 _hitpos_ ,Vec3 _targetpos_)  {
			targetid = _targetid_ ;
			sd = _sd_ ;
			hitpart = _hitpart_ ;
			hitpos = _hitpos_ ;
			targetpos = _targetpos_ ;
		}
		
		public bool _validator_()  {
			if (!hitpos._validator_()) return false;
			if (!targetpos._validator_()) return false;
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.targetid);
			_os_.marshal(this.sd);
			_os_.marshal(this.hitpart);
			_os_.marshal(this.hitpos);
			_os_.marshal(this.targetpos);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.targetid = _os_.unmarshal_int();
			// sd is read between targetid and hitpart. Moving it on one side only would shift
			// every later field.
			this.sd = _os_.unmarshal_float();
			this.hitpart = _os_.unmarshal_int();
			this.hitpos.unmarshal(_os_);
			this.targetpos.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is TargetHit)  {
				TargetHit _o_ = (TargetHit)_o1_;
				if (targetid != _o_.targetid)
					return false;
				if (sd != _o_.sd)
					return false;
				if (hitpart != _o_.hitpart)
					return false;
				if (!hitpos.Equals(_o_.hitpos))
					return false;
				if (!targetpos.Equals(_o_.targetpos))
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.targetid;
			// Truncating sd gives 0.9 and 0.1 the same contribution of 0, which keeps hashes
			// consistent with Equals.
			_h_ += (int)this.sd;
			_h_ += this.hitpart;
			_h_ += this.hitpos.GetHashCode();
			_h_ += this.targetpos.GetHashCode();
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.targetid).Append(",");
			sb.Append(this.sd).Append(",");
			sb.Append(this.hitpart).Append(",");
			sb.Append(this.hitpos).Append(",");
			sb.Append(this.targetpos).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
	
	}
}
