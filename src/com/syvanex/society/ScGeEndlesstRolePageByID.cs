/*
 * Carries an id together with a result code as a two-int message. unmarshal reads id then ret, in
 * the same order marshal writes them, and process forwards the message to SocietyManager.Response.
 */
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScGeEndlesstRolePageByID : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310791;
		/// <summary>
		/// These are the codes ret may carry; nothing in this class limits ret to them, since
		/// _validator_ always returns true.
		/// </summary>
		public const int ERROR_NOTRANKED = 1;
		public const int ERROR_NOSUCHID = 2;

		public int id;
		public int ret;

		public ScGeEndlesstRolePageByID() {
		}

		public ScGeEndlesstRolePageByID(int _id_, int _ret_) {
			id = _id_;
			ret = _ret_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		public bool _validator_() {
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			// The id must come before ret, because unmarshal assigns the first int it reads to id.
			_os_.marshal(id);
			_os_.marshal(ret);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			ret = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScGeEndlesstRolePageByID) {
				ScGeEndlesstRolePageByID _o_ = (ScGeEndlesstRolePageByID)_o1_;
				if (id != _o_.id) return false;
				if (ret != _o_.ret) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			// The hash adds id and ret, so id 7 with ret 2 and id 8 with ret 1 both give 9; Equals
			// still separates them.
			_h_ += id;
			_h_ += ret;
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(ret).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		/// <summary>
		/// Compares ids first and ret only when the ids match; ids 7 and 4 give 3 without looking
		/// at ret.
		/// </summary>
		public int CompareTo(ScGeEndlesstRolePageByID _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (_c_ != 0) return _c_;
			_c_ = ret - _o_.ret;
			if (_c_ != 0) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScGeEndlesstRolePageByID(); }
		}
	}
}
