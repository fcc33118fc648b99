/*
 * Wraps a RoleSyncStatus with a long timestamp and marshals the state before the timestamp.
 * Equality, hashing and ordering consider both, with the state deciding first.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.gclient{
	public class SRoleSync : Marshal ,IComparable<SRoleSync>{

		public RoleSyncStatus state ;
		public long timestamp ;
		public SRoleSync()  {
			// The state object is created up front since unmarshal reads into it in place.
			state = new RoleSyncStatus();
		}		
		public SRoleSync(RoleSyncStatus _state_ ,long _timestamp_)  {
			state = _state_ ;
			timestamp = _timestamp_ ;
		}
		
		public bool _validator_()  {
			if (!state._validator_()) return false;
			return true;
		}
		
		public override OctetsStream marshal(OctetsStream _os_)  {
			_os_.marshal(this.state);
			_os_.marshal(this.timestamp);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)  {
			this.state.unmarshal(_os_);
			this.timestamp = _os_.unmarshal_long();
			return _os_;
		}
		
		public override bool Equals(object _o1_)  {
			if (_o1_ == this)
				return true;
			if (_o1_ is SRoleSync)  {
				SRoleSync _o_ = (SRoleSync)_o1_;
				if (!state.Equals(_o_.state))
					return false;
				if (timestamp != _o_.timestamp)
					return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()  {
			int _h_ = 0;
			_h_ += this.state.GetHashCode();
			// The timestamp enters the hash through its int cast. This stays consistent with
			// Equals because equal timestamps always give equal casts.
			_h_ += (int)this.timestamp;
			return _h_;
		}
		
		public override System.String ToString()  {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.state).Append(",");
			sb.Append(this.timestamp).Append(",");
			sb.Append(")");
			return sb.ToString();
		}
		
		public int CompareTo(SRoleSync _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The timestamp difference is only consulted when the two states compare equal.
			_c_ = state.CompareTo(_o_.state);
			if (0 != _c_) return _c_;
			_c_ = (int) (timestamp - _o_.timestamp);
			if (0 != _c_) return _c_;
			return _c_;
		}
	}
}
