/*
 * Carries one broadcast record of three integers and a player name, read and written as four
 * fields in a fixed order. marshal writes hongbaoid, remaintime and sumticket as ints and then
 * name as a UTF-16 string, and unmarshal reads them in the same sequence. process forwards the
 * decoded message to ActivityManager.Response.
 */
using System;
using System.Text;

namespace com.syvanex.shop
{
	//ScHongbaoBrd
	public class ScHongbaoBrd : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048653;
		
		public int hongbaoid;
		public int remaintime;
		public int sumticket;
		
		//玩家名字
		public System.String name;
		
		public ScHongbaoBrd()
		{
			// name starts empty rather than null, so Equals, GetHashCode and ToString can call
			// into it on a fresh instance.
			name = System.String.Empty;
		}
		
		public ScHongbaoBrd(
			int _hongbaoid_,
			int _remaintime_,
			int _sumticket_,
			System.String _name_)
		{
			this.hongbaoid = _hongbaoid_;
			this.remaintime = _remaintime_;
			this.sumticket = _sumticket_;
			this.name = _name_;
		}
		
		protected override void process()
		{
			
			ActivityManager.Response(this);
			
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(hongbaoid);
			_os_.marshal(remaintime);
			_os_.marshal(sumticket);
			// This encoding name must match the one passed to unmarshal_String, or the name would
			// decode differently.
			_os_.marshal(name, "utf-16");
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			hongbaoid = _os_.unmarshal_int();
			remaintime = _os_.unmarshal_int();
			sumticket = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScHongbaoBrd)
			{
				ScHongbaoBrd _o_ = (ScHongbaoBrd)_o1_;
				if (hongbaoid != _o_.hongbaoid) return false;
				if (remaintime != _o_.remaintime) return false;
				if (sumticket != _o_.sumticket) return false;
				if (!name.Equals(_o_.name)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += hongbaoid;
			_h_ += remaintime;
			_h_ += sumticket;
			_h_ += name.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(hongbaoid).Append(",");
			_sb_.Append(remaintime).Append(",");
			_sb_.Append(sumticket).Append(",");
			// Only the name's length is logged, prefixed with T: for 1, 2, 3 and the name "abc"
			// the result is "(1,2,3,T3,)".
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScHongbaoBrd();
			}
		}
	}
}
