/*
 * Uses the same layout and flow as ScFightResult but with HideFightResultInfo values: room id,
 * winning side, winning role, then a count-prefixed table of int keys, each followed by its
 * HideFightResultInfo encoding. Unlike that message, process goes straight to
 * FightManager.Response without touching ThreadSyncher.
 */
using System;
using System.Collections.Generic;
using com.syvanex.friend;
using com.syvanex.fight;
using com.syvanex.io;
using xio;

namespace com.syvanex.fight
{
	public class ScHideFightResult:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245284;
		public int roomid;
		public int winside;
		public int winrole;
		public Dictionary<int, HideFightResultInfo> resulttable;

		public ScHideFightResult(){
			resulttable=new Dictionary<int, HideFightResultInfo>();
		}

		public ScHideFightResult(int _roomid_, int _winside_, int _winrole_, Dictionary<int, HideFightResultInfo> _resulttable_)
		{
			roomid = _roomid_;
			winside = _winside_;
			winrole = _winrole_;
			resulttable = _resulttable_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			return 1245284;
		}

		public bool _validator_() {			
			// Each HideFightResultInfo must pass its own validator; an empty table passes.
			foreach (KeyValuePair<int, HideFightResultInfo> _e_ in resulttable) if (!_e_.Value._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.marshal(roomid);
			_os_.marshal(winside);
			_os_.marshal(winrole);
			// The count comes before the entries so that unmarshal knows how many key/value pairs
			// to read. For entries {2:a, 5:b} the stream holds 2, then key 2 and a's fields, then
			// key 5 and b's fields.
			_os_.compact_uint32(resulttable.Count);
            foreach (KeyValuePair<int, HideFightResultInfo> _e_ in resulttable) { _os_.marshal(_e_.Key); _os_.marshal(_e_.Value); }
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			winside = _os_.unmarshal_int();
			winrole = _os_.unmarshal_int();
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) { int _k_ = _os_.unmarshal_int(); HideFightResultInfo _v_ = new HideFightResultInfo(); _v_.unmarshal(_os_); resulttable.Add(_k_, _v_); };
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScHideFightResult) {
            	ScHideFightResult _o_ = (ScHideFightResult)_o1_;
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
			// Adds the three ints to the table's hash. Int addition wraps on overflow in the
			// default unchecked context; for example, roomid 5, winside 1 and winrole 100
			// contribute 106.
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
			public xio.Protocol Create() { return new ScHideFightResult(); }
		}
	}
}
