/*
 * Carries a list of ints named lineroomcount. The list is written as a compact count followed by
 * each int in list order and read back the same way. On receipt, process hands the message to
 * FightManager.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScLineInfo:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245208;
		public List<int> lineroomcount;

		public ScLineInfo(){
			lineroomcount=new List<int>();
		}

		public ScLineInfo(List<int> _lineroomcount_)
		{
			lineroomcount = _lineroomcount_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			return 1245208;
		}

		public bool _validator_() {			
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.compact_uint32(lineroomcount.Count);
            // For [3, 0, 5] the stream holds count 3, then 3, 0 and 5. An empty list writes only
            // the count 0.
            foreach (int _v_ in lineroomcount) { _os_.marshal(_v_); }
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			// Appends to the existing list, so a fresh instance starts empty while a reused one
			// keeps its earlier entries in front.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_) { int _v_ = _os_.unmarshal_int(); lineroomcount.Add(_v_); };
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScLineInfo) {
            	ScLineInfo _o_ = (ScLineInfo)_o1_;
				if (!lineroomcount.Equals(_o_.lineroomcount)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += lineroomcount.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(lineroomcount).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScLineInfo(); }
		}
	}
}
