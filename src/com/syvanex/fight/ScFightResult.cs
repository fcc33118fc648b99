/*
 * Carries a room id, a winning side, a winning role and a table of FightResultInfo values keyed by
 * int. marshal writes the three ints, then the table count, then each key followed by its value's
 * own encoding. unmarshal reads everything back in that order and creates one FightResultInfo per
 * entry. On receipt, process may set ThreadSyncher.Pause and then hands the message to
 * FightManager.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.friend;
using com.syvanex.io;
using xio;

namespace com.syvanex.fight
{
	public class ScFightResult:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245214;
		public int roomid;
		public int winside;
		public int winrole;
		public Dictionary<int, FightResultInfo> resulttable;

		public ScFightResult(){
			resulttable=new Dictionary<int, FightResultInfo>();
		}

		public ScFightResult(int _roomid_, int _winside_, int _winrole_, Dictionary<int, FightResultInfo> _resulttable_)
		{
			roomid = _roomid_;
			winside = _winside_;
			winrole = _winrole_;
			resulttable = _resulttable_;
		}

		protected override void process() {
			// Unless the loaded Unity scene is named "MainUI", ThreadSyncher.Pause is set to true.
			// This happens before FightManager.Response, so the flag is already set while the
			// result is handled.
			if (!UnityEngine.Application.loadedLevelName.Equals("MainUI"))
            {
                ThreadSyncher.Pause=true;
            }
			FightManager.Response(this);
		}

		public override int getType() {
			return 1245214;
		}

		public bool _validator_() {			
			// Fails as soon as any FightResultInfo value fails its own validator. Keys are not
			// checked, and an empty table is valid.
			foreach (KeyValuePair<int, FightResultInfo> _e_ in resulttable) if (!_e_.Value._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.marshal(roomid);
			_os_.marshal(winside);
			_os_.marshal(winrole);
			_os_.compact_uint32(resulttable.Count);
            foreach (KeyValuePair<int, FightResultInfo> _e_ in resulttable) { _os_.marshal(_e_.Key); _os_.marshal(_e_.Value); }
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			winside = _os_.unmarshal_int();
			winrole = _os_.unmarshal_int();
			// Each value is unmarshaled straight after its key, matching marshal. A key repeated
			// in the stream makes Dictionary.Add throw.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) { int _k_ = _os_.unmarshal_int(); FightResultInfo _v_ = new FightResultInfo(); _v_.unmarshal(_os_); resulttable.Add(_k_, _v_); };
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScFightResult) {
            	ScFightResult _o_ = (ScFightResult)_o1_;
				if (roomid != _o_.roomid) return false;
				if (winside != _o_.winside) return false;
				if (winrole != _o_.winrole) return false;
				if (!resulttable.Equals(_o_.resulttable)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roomid;
			_h_ += winside;
			_h_ += winrole;
			_h_ += resulttable.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(winside).Append(",");
			_sb_.Append(winrole).Append(",");
			_sb_.Append(resulttable).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScFightResult(); }
		}
	}
}
