/*
 * Carries three integers, pos, actor and subjoinid, in a message whose process body is empty.
 * marshal, unmarshal, ToString and CompareTo all use the same field order, so the three values
 * travel and sort as one ordered tuple. Equality needs all three to match.
 */
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsAttachSubjoin
	public class CsAttachSubjoin : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786483;

		public int pos;
		public int actor;
		public int subjoinid;

		public CsAttachSubjoin() { }
		public CsAttachSubjoin(int _pos_, int _actor_, int _subjoinid_) 
		{
			this.pos = _pos_;
			this.actor = _actor_;
			this.subjoinid = _subjoinid_;
		}

		protected override void process() 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsAttachSubjoin();
			}
		}

		public bool _validator_() 
		{
			return true;
		}

		/// <summary>
		/// Writes pos, actor and subjoinid in sequence, and unmarshal depends on exactly this
		/// order.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(pos);
			_os_.marshal(actor);
			_os_.marshal(subjoinid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			pos = _os_.unmarshal_int();
			actor = _os_.unmarshal_int();
			subjoinid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsAttachSubjoin) 
			{
				CsAttachSubjoin _o_ = (CsAttachSubjoin)_o1_;
				if (pos != _o_.pos) return false;
				if (actor != _o_.actor) return false;
				if (subjoinid != _o_.subjoinid) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is the plain sum of the three fields, so (1,2,3) gives 6.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += pos;
			_h_ += actor;
			_h_ += subjoinid;
			return _h_;
		}

		/// <summary>
		/// Each field is followed by a comma, so (1,2,3) prints as "(1,2,3,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(pos).Append(",");
			_sb_.Append(actor).Append(",");
			_sb_.Append(subjoinid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares pos, then actor, then subjoinid, and returns the first non-zero difference:
		/// (1,5,0) against (1,2,9) returns 3 from the actor step.
		/// </summary>
		public int CompareTo(CsAttachSubjoin _o_) 
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = pos - _o_.pos;
			if (0 != _c_) return _c_;
			_c_ = actor - _o_.actor;
			if (0 != _c_) return _c_;
			_c_ = subjoinid - _o_.subjoinid;
			if (0 != _c_) return _c_;
			return _c_;
		}
	} // class CsAttachSubjoin
//GEN-END:xio.CsAttachSubjoin
} // namespace com.syvanex.equip
