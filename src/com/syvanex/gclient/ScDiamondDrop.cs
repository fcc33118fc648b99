/*
 * Carries one diamond drop event: five integers and a position, written to and read from an
 * OctetsStream in one fixed order. When processed, it hands the values to
 * ClientManager.DiamondDrop with the position converted to a Vector3, but only while a level
 * exists and is not disposed. Equality, hashing, ordering and text form all walk the fields in
 * declaration order.
 */
namespace com.syvanex.gclient
{
	
	public class ScDiamondDrop : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441931;
		
		public int dropid;
		
		public int diamond;
		
		public int killerid;
		
		public int killerside;
		
		public int timeout;
		
		public Vec3 pos;
		
		/// <summary>
		/// The parameterless form allocates pos so that unmarshal can fill it in place; the integer
		/// fields start at 0.
		/// </summary>
		public ScDiamondDrop()
		{
			pos = new Vec3();
		}
		
		public ScDiamondDrop(int _dropid_, int _diamond_, int _killerid_, int _killerside_, int _timeout_, Vec3 _pos_)
		{
			dropid = _dropid_;
			diamond = _diamond_;
			killerid = _killerid_;
			killerside = _killerside_;
			timeout = _timeout_;
			pos = _pos_;
		}
		
		protected override void process()
		{
			// A message that arrives with no live level is dropped without effect. The call's
			// argument order differs from the field order: the position comes third, before
			// killerid.
			if (Level.Instance != null && !Level.Instance.disposed) {
				ClientManager.DiamondDrop (dropid, diamond, BeanConverter.toVector3(pos), killerid, killerside, timeout);
			}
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
			_os_.marshal(this.diamond);
			_os_.marshal(this.killerid);
			_os_.marshal(this.killerside);
			_os_.marshal(this.timeout);
			_os_.marshal(this.pos);
			return _os_;
		}
		
		/// <summary>
		/// The read order must match marshal exactly: five ints, then the nested position.
		/// Reordering either side shifts every later field.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.dropid = _os_.unmarshal_int();
			this.diamond = _os_.unmarshal_int();
			this.killerid = _os_.unmarshal_int();
			this.killerside = _os_.unmarshal_int();
			this.timeout = _os_.unmarshal_int();
			this.pos.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScDiamondDrop)
			{
				ScDiamondDrop _o_ = (ScDiamondDrop)_o1_;
				if (this.dropid != _o_.dropid) return false;
				if (this.diamond != _o_.diamond) return false;
				if (this.killerid != _o_.killerid) return false;
				if (this.killerside != _o_.killerside) return false;
				if (this.timeout != _o_.timeout) return false;
				if (!this.pos.Equals(_o_.pos)) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// A plain sum of the fields, which wraps on overflow in an unchecked context. For example,
		/// dropid 1, diamond 2, the other ints 0 and a pos hash of 10 give 13.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.dropid;
			_h_ += this.diamond;
			_h_ += this.killerid;
			_h_ += this.killerside;
			_h_ += this.timeout;
			_h_ += this.pos.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.dropid).Append(",");
			_sb_.Append(this.diamond).Append(",");
			_sb_.Append(this.killerid).Append(",");
			_sb_.Append(this.killerside).Append(",");
			_sb_.Append(this.timeout).Append(",");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		/// <summary>
		/// Orders field by field in declaration order and returns the first nonzero difference. For
		/// example, equal dropid with diamond 5 against 3 returns 2.
		/// </summary>
		public int CompareTo(ScDiamondDrop _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.dropid - _o_.dropid;
			if (0 != _c_) return _c_;
			_c_ = this.diamond - _o_.diamond;
			if (0 != _c_) return _c_;
			_c_ = this.killerid - _o_.killerid;
			if (0 != _c_) return _c_;
			_c_ = this.killerside - _o_.killerside;
			if (0 != _c_) return _c_;
			_c_ = this.timeout - _o_.timeout;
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
				return new ScDiamondDrop();
			}
		}
	}
}
