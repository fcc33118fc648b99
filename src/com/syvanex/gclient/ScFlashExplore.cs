/*
 * Describes a flash explosion by a role at a position, together with the damage dealt to each
 * target and an addtime integer. On the wire the order is roleid, position, a compact count of
 * targets followed by each TargetDamage, then addtime. Processing converts the position to a
 * Vector3 and passes the role, the position and the target list to ItemModeLogic.DoFlashExplore.
 */
using System.Collections.Generic;

namespace com.syvanex.gclient
{
	
	public class ScFlashExplore : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441992;
		
		public int roleid;
		
		public Vec3 pos;
		
		public List<TargetDamage> targets;
		
		public int addtime;
		
		/// <summary>
		/// pos and the empty target list are allocated so that unmarshal can fill pos in place and
		/// append targets.
		/// </summary>
		public ScFlashExplore()
		{
			pos = new Vec3();
			targets = new List<TargetDamage>();
		}
		
		public ScFlashExplore(int _roleid_, Vec3 _pos_, List<TargetDamage> _targets_, int _addtime_)
		{
			roleid = _roleid_;
			pos = _pos_;
			targets = _targets_;
			addtime = _addtime_;
		}
		
		protected override void process()
		{
			ItemModeLogic.DoFlashExplore (roleid, BeanConverter.toVector3(pos), targets);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		/// <summary>
		/// Checks the position first and then each target in list order, returning false on the
		/// first invalid one. An empty target list passes.
		/// </summary>
		public bool _validator_()
		{
			if (!pos._validator_()) return false;
			foreach (TargetDamage _v_ in this.targets)
			{
				if (!_v_._validator_()) return false;
			}
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			_os_.marshal(this.pos);
			_os_.compact_uint32(this.targets.Count);
			foreach (TargetDamage _v_ in this.targets)
			{
				_os_.marshal(_v_);
			}
			// addtime comes after the list, so its offset depends on the target count. unmarshal
			// reads it only after consuming every target.
			_os_.marshal(this.addtime);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			this.pos.unmarshal(_os_);
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				TargetDamage _v_ = new TargetDamage();
				_v_.unmarshal(_os_);
				this.targets.Add(_v_);
			}
			this.addtime = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScFlashExplore)
			{
				ScFlashExplore _o_ = (ScFlashExplore)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (!this.pos.Equals(_o_.pos)) return false;
				if (!this.targets.Equals(_o_.targets)) return false;
				if (this.addtime != _o_.addtime) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Adds each part's hash into one int, wrapping on overflow in an unchecked context.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.pos.GetHashCode();
			_h_ += this.targets.GetHashCode();
			_h_ += this.addtime;
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(this.targets).Append(",");
			_sb_.Append(this.addtime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScFlashExplore();
			}
		}
	}
}
