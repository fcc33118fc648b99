/*
 * Message type 786484 with three ints, pos, actor and subjoinid, handed to DepotManager.Response
 * when processed. The Factory supplies an empty instance that unmarshal fills before process is
 * called.
 */
namespace com.syvanex.equip {

	public class ScAttachSubjoin : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 786484;
		public int pos;
		public int actor;
		public int subjoinid;

		public ScAttachSubjoin()
		{
		}

		public ScAttachSubjoin(int _pos_, int _actor_, int _subjoinid_)
		{
			this.pos = _pos_;
			this.actor = _actor_;
			this.subjoinid = _subjoinid_;
		}

		protected override void process()
		{
			
			DepotManager.Response(this);
			
		}

		public override int getType()
		{
			return 786484;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			// The order here fixes the wire layout, pos, actor, subjoinid, each as an int, and
			// unmarshal must read them in the same sequence.
			_os_.marshal(this.pos);
			_os_.marshal(this.actor);
			_os_.marshal(this.subjoinid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.pos = _os_.unmarshal_int();
			this.actor = _os_.unmarshal_int();
			this.subjoinid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is com.syvanex.equip.ScAttachSubjoin)
			{
				com.syvanex.equip.ScAttachSubjoin _o_ = (com.syvanex.equip.ScAttachSubjoin)_o1_;
				if (this.pos != _o_.pos) return false;
				if (this.actor != _o_.actor) return false;
				if (this.subjoinid != _o_.subjoinid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Sums the three fields: pos 1, actor 10, subjoinid 100 gives 111, and any permutation
			// of those values gives the same hash.
			_h_ += this.pos;
			_h_ += this.actor;
			_h_ += this.subjoinid;
			return _h_;
		}

		public override string ToString()
		{
			// Fields print in wire order, each followed by a comma, so (1,10,100) prints as
			// "(1,10,100,)".
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.pos).Append(",");
			_sb_.Append(this.actor).Append(",");
			_sb_.Append(this.subjoinid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares pos, then actor, then subjoinid, returning the first nonzero difference;
		/// (1,10,100) against (1,12,5) stops at actor with 10 - 12 = -2.
		/// </summary>
		public int CompareTo(com.syvanex.equip.ScAttachSubjoin _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = this.pos - _o_.pos;
			if (0 != _c_) return _c_;
			_c_ = this.actor - _o_.actor;
			if (0 != _c_) return _c_;
			_c_ = this.subjoinid - _o_.subjoinid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public xio.Protocol Create()
			{
				return new ScAttachSubjoin();
			}
		}
	}
}
