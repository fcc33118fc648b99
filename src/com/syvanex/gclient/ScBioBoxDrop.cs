/*
 * Carries a dropid and a pos value as a protocol message and passes every received instance to
 * ClientManager.Response. The default constructor allocates pos because unmarshal reads into it in
 * place. marshal writes dropid then pos, and unmarshal must read them in that order. Validation,
 * equality, hashing and ordering all defer to pos for its part.
 */
namespace com.syvanex.gclient
{
	using System;
	using com.syvanex.io;
	
	public class ScBioBoxDrop : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441961;
		public int dropid;
		public com.syvanex.gclient.Vec3 pos;
	
		//--------------
		public ScBioBoxDrop()
		{
			// Without this, unmarshal on a Factory-made instance would call unmarshal on a null
			// pos and throw.
			pos = new com.syvanex.gclient.Vec3();
		}
		public ScBioBoxDrop(int _dropid_, com.syvanex.gclient.Vec3 _pos_)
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
			// Only pos can fail validation; dropid is not checked.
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
			dropid = _os_.unmarshal_int();
			// pos fills itself from the stream right after dropid, matching the write order.
			pos.unmarshal(_os_);
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScBioBoxDrop)
			{
				ScBioBoxDrop _o_ = (ScBioBoxDrop)_o1_;
				if (dropid != _o_.dropid) return false;
				if (!pos.Equals(_o_.pos)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is dropid plus the hash of pos.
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
		public int CompareTo(ScBioBoxDrop _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by dropid first, then by pos's own CompareTo when the dropids match.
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
				return new ScBioBoxDrop();
			}
		}
	}
	// end of class ScBioBoxDrop
}
// end of namespace com.syvanex.gclient
