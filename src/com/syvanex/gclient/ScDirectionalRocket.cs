/*
 * Describes a directional rocket launch: a role id, a list of positions, a list of integer serials
 * and a speed vector. Each list travels as a compact count followed by that many elements.
 * Processing passes everything to ItemModeLogic.DoDirectionalRocket, with the speed converted to a
 * Vector3.
 */
using System.Collections.Generic;

namespace com.syvanex.gclient
{
	
	public class ScDirectionalRocket : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441995;
		
		public int roleid;
		
		public List<Vec3> pos;
		
		public List<int> serials;
		
		public Vec3 speed;
		
		/// <summary>
		/// Empty lists and a speed are allocated up front because unmarshal appends to the lists
		/// and fills speed in place.
		/// </summary>
		public ScDirectionalRocket()
		{
			pos = new List<Vec3>();
			serials = new List<int>();
			speed = new Vec3();
		}
		
		public ScDirectionalRocket(int _roleid_, List<Vec3> _pos_, List<int> _serials_, Vec3 _speed_)
		{
			roleid = _roleid_;
			pos = _pos_;
			serials = _serials_;
			speed = _speed_;
		}
		
		protected override void process()
		{
			ItemModeLogic.DoDirectionalRocket (roleid, pos, BeanConverter.toVector3(speed), serials);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		/// <summary>
		/// Returns false at the first invalid position, then checks speed. An empty position list
		/// goes straight to the speed check.
		/// </summary>
		public bool _validator_()
		{
			foreach (Vec3 _v_ in this.pos)
			{
				if (!_v_._validator_()) return false;
			}
			if (!speed._validator_()) return false;
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.roleid);
			// Each list gets its own count, so pos and serials may differ in length. A count of 0
			// writes no elements.
			_os_.compact_uint32(this.pos.Count);
			foreach (Vec3 _v_ in this.pos)
			{
				_os_.marshal(_v_);
			}
			_os_.compact_uint32(this.serials.Count);
			foreach (int _v_ in this.serials)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(this.speed);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.roleid = _os_.unmarshal_int();
			// Each loop reads its count once, runs that many times and appends to the list. It
			// relies on the lists starting empty, as they do in a fresh instance from Factory.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				Vec3 _v_ = new Vec3();
				_v_.unmarshal(_os_);
				this.pos.Add(_v_);
			}
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _v_ = _os_.unmarshal_int();
				this.serials.Add(_v_);
			}
			this.speed.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScDirectionalRocket)
			{
				ScDirectionalRocket _o_ = (ScDirectionalRocket)_o1_;
				if (this.roleid != _o_.roleid) return false;
				if (!this.pos.Equals(_o_.pos)) return false;
				if (!this.serials.Equals(_o_.serials)) return false;
				if (!this.speed.Equals(_o_.speed)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.roleid;
			_h_ += this.pos.GetHashCode();
			_h_ += this.serials.GetHashCode();
			_h_ += this.speed.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.roleid).Append(",");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(this.serials).Append(",");
			_sb_.Append(this.speed).Append(",");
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
				return new ScDirectionalRocket();
			}
		}
	}
}
