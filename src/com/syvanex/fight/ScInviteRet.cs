/*
 * Carries two ints, ret and invitedid, written and read in that order, and hands the message to
 * FightManager.Response on receipt.
 */
using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScInviteRet:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245282;
		public	const int	ERROR_SOCIETY=1;	//未加入公会
		  
		public	const int	ERROR_DUPJOIN=2;	//已加入别的房间
		  
		public	const int	ERROR_LEAGUE=3;	//未加入联盟

		/// <summary>
		/// The ERROR_ constants above name ret values 1 through 3, and nothing here rejects other
		/// values.
		/// </summary>
		public int ret;
		public int invitedid;

		public ScInviteRet(){
		}

		public ScInviteRet(int _ret_, int _invitedid_)
		{
			ret = _ret_;
			invitedid = _invitedid_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			return 1245282;
		}

		public bool _validator_() {			
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.marshal(ret);
			_os_.marshal(invitedid);
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			ret = _os_.unmarshal_int();
			invitedid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScInviteRet) {
            	ScInviteRet _o_ = (ScInviteRet)_o1_;
				if (ret != _o_.ret) return false;
				if (invitedid != _o_.invitedid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is a plain sum, so ret 1 with invitedid 2 hashes the same as ret 2 with
			// invitedid 1.
			_h_ += ret;
			_h_ += invitedid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(ret).Append(",");
			_sb_.Append(invitedid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		/// <summary>
		/// Orders by ret first, then invitedid. Ret 1 against ret 3 gives -2 without looking at
		/// invitedid; only equal ret values fall through to the invitedid difference.
		/// </summary>
		public int CompareTo(ScInviteRet _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = ret - _o_.ret;
			if (0 != _c_) return _c_;
			_c_ = invitedid - _o_.invitedid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScInviteRet(); }
		}
	}
}
