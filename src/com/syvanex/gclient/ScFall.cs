/*
 * Wraps a single TargetDamage record and, on processing, passes that record straight to
 * ClientManager.HandleDamage.
 */
namespace com.syvanex.gclient
{
	
	public class ScFall : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441954;
		
		public TargetDamage damage;
		
		/// <summary>
		/// Allocates the nested record so unmarshal can fill it in place. The other constructor
		/// stores its argument as given, and that argument must be non-null for marshal, unmarshal
		/// and _validator_ to work.
		/// </summary>
		public ScFall()
		{
			damage = new TargetDamage();
		}
		
		public ScFall(TargetDamage _damage_)
		{
			damage = _damage_;
		}
		
		protected override void process()
		{
			ClientManager.HandleDamage(damage);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			if (!damage._validator_()) return false;
			return true;
		}
		
		/// <summary>
		/// The wire form is exactly the nested record's own encoding, with no header or count of
		/// its own.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.damage);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.damage.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScFall)
			{
				ScFall _o_ = (ScFall)_o1_;
				if (!this.damage.Equals(_o_.damage)) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// The hash is the nested record's hash, unchanged.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.damage.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.damage).Append(",");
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
				return new ScFall();
			}
		}
	}
}
