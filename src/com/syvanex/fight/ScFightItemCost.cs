/*
 * Carries a map of int keys to int values as one message. marshal writes the entry count and then
 * each key followed by its value, and unmarshal reads them back in that order into the map. On
 * receipt, process hands the message to FightManager.Response. The nested Factory builds an empty
 * instance for the stream layer to fill.
 */
using System;
using System.Collections.Generic;
using com.syvanex.friend;
using com.syvanex.io;

namespace com.syvanex.fight
{
	public class ScFightItemCost:xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245242;
		public Dictionary<int, int> cost;

		public ScFightItemCost(){
			cost=new Dictionary<int, int>();
		}

		public ScFightItemCost(Dictionary<int, int> _cost_)
		{
			cost = _cost_;
		}

		protected override void process() {
			FightManager.Response(this);
		}

		public override int getType() {
			// Returns the same literal as PROTOCOL_TYPE, so the two must be changed together.
			return 1245242;
		}

		public bool _validator_() {			
			return true;
		}

		public override OctetsStream marshal (OctetsStream _os_)
		{
			_os_.compact_uint32(cost.Count);
            foreach (KeyValuePair<int, int> _e_ in cost) { _os_.marshal(_e_.Key); _os_.marshal(_e_.Value); }
			return _os_;
		}

		public override OctetsStream unmarshal (OctetsStream _os_)
		{
			// Reads the count first and then that many key/value ints. A key repeated in the
			// stream makes Dictionary.Add throw, and entries are added to whatever the map already
			// holds.
			for (int _i_ = _os_.uncompact_uint32(); _i_ > 0; --_i_)
			{
				int _k_ = _os_.unmarshal_int();
				int _v_ = _os_.unmarshal_int();
				cost.Add(_k_, _v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
            if (_o1_ is ScFightItemCost) {
            	ScFightItemCost _o_ = (ScFightItemCost)_o1_;
				if (!cost.Equals(_o_.cost)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += cost.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cost).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}	

		public class Factory : IFactory
		{
			public Factory() {}
			public xio.Protocol Create() { return new ScFightItemCost(); }
		}
	}
}
