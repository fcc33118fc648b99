/*
 * Carries a dictionary from int keys to SubjoinMap values. When processed, it hands itself first
 * to DepotManager.Response and then to RoleShow.OnProcess. marshal writes a compact entry count,
 * then each key followed by the encoding of its SubjoinMap, and unmarshal rebuilds one SubjoinMap
 * per entry. Unlike the plain-int messages, _validator_ delegates to the check of each value.
 */
using xio;
using System;

namespace com.syvanex.equip
{
	public class ScSubjoinList : Protocol
	{
		public const int PROTOCOL_TYPE = 786485;

		public System.Collections.Generic.Dictionary<int, SubjoinMap> actorsubjoinmap;

		public ScSubjoinList()
		{
			actorsubjoinmap = new System.Collections.Generic.Dictionary<int, SubjoinMap>();
		}

		public ScSubjoinList(System.Collections.Generic.Dictionary<int, SubjoinMap> _actorsubjoinmap_)
		{
			actorsubjoinmap = _actorsubjoinmap_;
		}

		protected override void process()
		{
			// Both receivers get the same instance, DepotManager first, so any change it makes to
			// the map is what RoleShow sees.
			DepotManager.Response(this);
			RoleShow.OnProcess(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// Returns false at the first SubjoinMap that fails its check; an empty map passes.
			foreach (var _v_ in actorsubjoinmap)
			{
				if (!_v_.Value._validator_()) return false;
			}
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(actorsubjoinmap.Count);
			foreach (var _e_ in actorsubjoinmap)
			{
				int _k_ = _e_.Key;
				// Each key precedes its value, and unmarshal reads them back in the same pairing.
				_os_.marshal(_k_);
				com.syvanex.io.Marshal _v_ = _e_.Value;
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			{
				int _n_ = _os_.uncompact_uint32();
				while (--_n_ >= 0)
				{
					int _k_;
					_k_ = _os_.unmarshal_int();
					SubjoinMap _v_;
					_v_ = new SubjoinMap(); _v_.unmarshal(_os_);
					// Dictionary.Add throws ArgumentException on a key already present, so a
					// stream that repeats a key, or a map that already holds one of its keys,
					// stops unmarshal with that exception.
					actorsubjoinmap.Add(_k_, _v_);
				}
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScSubjoinList)
			{
				ScSubjoinList _o_ = (ScSubjoinList)_o1_;
				if (!actorsubjoinmap.Equals(_o_.actorsubjoinmap)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += actorsubjoinmap.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(actorsubjoinmap).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScSubjoinList();
			}

		}

	}

}
