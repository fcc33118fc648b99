/*
 * Uses the same layout as the box-drop message, a dropid followed by a pos, but has its own
 * PROTOCOL_TYPE. Received instances go to ClientManager.Response unchanged. A Factory-made
 * instance gets a fresh pos from the default constructor, which unmarshal then fills after reading
 * dropid. Keeping marshal and unmarshal in the same order keeps the stream aligned.
 */
namespace com.syvanex.gclient
{
	using System;
	using com.syvanex.io;
	
	public class ScBioBulletBoxDrop : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441962;
		public int dropid;
		public com.syvanex.gclient.Vec3 pos;
	
		//--------------
		public ScBioBulletBoxDrop()
		{
			pos = new com.syvanex.gclient.Vec3();
		}
		public ScBioBulletBoxDrop(int _dropid_, com.syvanex.gclient.Vec3 _pos_)
		{
			dropid = _dropid_;
			pos = _pos_;
		}
		protected override void process()
		{
			ClientManager.Response(this);
		}
		//--------------
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			// Returns false as soon as pos fails; there is nothing else to check.
			if (!pos._validator_())
				return false;
			return true;
		}
		//--------------
		public override OctetsStream marshal( OctetsStream _os_ )
		{
			_os_.marshal(dropid);
			_os_.marshal(pos);
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			// Read order matches marshal: the int dropid first, then pos.
			dropid = _os_.unmarshal_int();
			pos.unmarshal(_os_);
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScBioBulletBoxDrop)
			{
				ScBioBulletBoxDrop _o_ = (ScBioBulletBoxDrop)_o1_;
				if (dropid != _o_.dropid) return false;
				if (!pos.Equals(_o_.pos)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			// dropid plus the hash of pos. The int addition wraps on overflow rather than throwing
			// in the default unchecked context.
			_h_ += dropid;
			_h_ += pos.GetHashCode();
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(dropid).Append(",");
			_s_.Append(pos).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public int CompareTo(ScBioBulletBoxDrop _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// dropid 12 against 7 returns 5 without consulting pos; pos decides only when the
			// dropids match.
			_c_ = dropid - _o_.dropid;
			if (0 != _c_) return _c_;
			_c_ = pos.CompareTo(_o_.pos);
			if (0 != _c_) return _c_;
			return _c_;
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new ScBioBulletBoxDrop();
			}
		}
	}
	// end of class ScBioBulletBoxDrop
}
// end of namespace com.syvanex.gclient
