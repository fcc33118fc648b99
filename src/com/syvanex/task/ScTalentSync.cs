/*
 * Carries a full talent snapshot: a research point total, a map of research talents, a point total
 * and a map of talents, each map keyed and valued by int. marshal writes the four fields in
 * declaration order, each map as a count followed by key/value pairs. unmarshal reads them back in
 * that same order, so the two must change together. Once received, process passes the whole object
 * to TalentManager.Sync.
 */
using xio;
using com.syvanex.task;

namespace com.syvanex.task
{
	using System;
	using com.syvanex.io;

	public class ScTalentSync : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 2686977;

		public int researchpoint;
		public System.Collections.Generic.Dictionary<int, int> researchtalents;
		public int point;
		public System.Collections.Generic.Dictionary<int, int> talents;

		/// <summary>
		/// Creates empty maps so that unmarshal has collections to add into.
		/// </summary>
		public ScTalentSync()
		{
			researchtalents = new System.Collections.Generic.Dictionary<int, int>();
			talents = new System.Collections.Generic.Dictionary<int, int>();
		}

		/// <summary>
		/// Stores the given maps by reference without copying them, so later changes by the caller
		/// show up in this message.
		/// </summary>
		public ScTalentSync(int _researchpoint_, System.Collections.Generic.Dictionary<int, int> _researchtalents_, int _point_, System.Collections.Generic.Dictionary<int, int> _talents_)
		{
			researchpoint = _researchpoint_;
			researchtalents = _researchtalents_;
			point = _point_;
			talents = _talents_;
		}

		protected override void process()
		{
			TalentManager.Sync(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			bool success = true;
			return success;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(researchpoint);
			// The count comes before the pairs so the reader knows how many to read; a map {5:2}
			// is written as 1, then 5, then 2. Pairs follow the map's enumeration order, and the
			// reader rebuilds a map, so that order carries no meaning.
			_os_.compact_uint32(researchtalents.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in researchtalents)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			_os_.marshal(point);
			_os_.compact_uint32(talents.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in talents)
			{
				_os_.marshal(_e_.Key);
				_os_.marshal(_e_.Value);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			researchpoint = _os_.unmarshal_int();
			// Entries are added to the existing map, so this expects an instance whose maps are
			// still empty. A key that repeats in the stream makes Dictionary.Add throw.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
			{
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				researchtalents.Add(_k_, _v_);
			}
			point = _os_.unmarshal_int();
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
			{
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				talents.Add(_k_, _v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScTalentSync)
			{
				ScTalentSync _o_ = (ScTalentSync)_o1_;
				if (researchpoint != _o_.researchpoint) return false;
				if (!researchtalents.Equals(_o_.researchtalents)) return false;
				if (point != _o_.point) return false;
				if (!talents.Equals(_o_.talents)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += researchpoint;
			__h__ += researchtalents.GetHashCode();
			__h__ += point;
			__h__ += talents.GetHashCode();
			return __h__;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
			__sb__.Append("(");
			__sb__.Append(researchpoint).Append(",");
			__sb__.Append(researchtalents).Append(",");
			__sb__.Append(point).Append(",");
			__sb__.Append(talents).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new ScTalentSync();
			}
		}
	}
}
