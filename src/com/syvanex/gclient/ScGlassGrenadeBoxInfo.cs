/*
 * Carries a drop id and a position, serialized as the int followed by the nested Vec3. Processing
 * takes no action, and validation checks only the position.
 */
namespace com.syvanex.gclient
{
	
	public class ScGlassGrenadeBoxInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441997;
		
		public int dropid;
		
		public Vec3 pos;
		
		/// <summary>
		/// Allocates pos so that unmarshal can fill it in place. With the two-argument constructor,
		/// the given pos must be non-null.
		/// </summary>
		public ScGlassGrenadeBoxInfo()
		{
			pos = new Vec3();
		}
		
		public ScGlassGrenadeBoxInfo(int _dropid_, Vec3 _pos_)
		{
			dropid = _dropid_;
			pos = _pos_;
		}
		
		protected override void process()
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			if (!pos._validator_()) return false;
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.dropid);
			_os_.marshal(this.pos);
			return _os_;
		}
		
		/// <summary>
		/// Reads dropid before pos, in the same order marshal writes them.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.dropid = _os_.unmarshal_int();
			this.pos.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGlassGrenadeBoxInfo)
			{
				ScGlassGrenadeBoxInfo _o_ = (ScGlassGrenadeBoxInfo)_o1_;
				if (this.dropid != _o_.dropid) return false;
				if (!this.pos.Equals(_o_.pos)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.dropid;
			_h_ += this.pos.GetHashCode();
			return _h_;
		}
		
		/// <summary>
		/// For example, dropid 8 prints as "(8," followed by pos's text, a comma and the closing
		/// parenthesis.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.dropid).Append(",");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		/// <summary>
		/// Compares dropid first and defers to Vec3.CompareTo only on a tie. For example, dropid 8
		/// against 5 returns 3 without looking at pos.
		/// </summary>
		public int CompareTo(ScGlassGrenadeBoxInfo _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.dropid - _o_.dropid;
			if (0 != _c_) return _c_;
			_c_ = this.pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			return _c_;
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScGlassGrenadeBoxInfo();
			}
		}
	}
}
