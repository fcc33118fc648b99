/*
 * Carries a map of int keys to int values as message type 1245307, which is handed to
 * FightManager.Response when processed. On the wire it is a compact count followed by each key and
 * its value. unmarshal reads the count and the pairs back in that same order into the dictionary.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankHistory : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245307;

	public System.Collections.Generic.Dictionary<int, int> infos;

	public  ScRankHistory()
	{
		// Starts empty because unmarshal only adds entries, so a fresh instance from
		// Factory.Create can be filled directly.
		infos = new System.Collections.Generic.Dictionary<int, int>();
	}

	public  ScRankHistory(System.Collections.Generic.Dictionary<int, int> _infos_)
	{
		// Keeps the caller's dictionary itself, not a copy, so later changes by the caller show up
		// in this message.
		infos = _infos_;
	}

	protected override void process()
	{
		FightManager.Response(this);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		// The count has to equal the number of pairs written next, because unmarshal reads exactly
		// that many.
		_os_.compact_uint32(infos.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, int> _v_ in infos) {
			_os_.marshal(_v_.Key);
			_os_.marshal(_v_.Value);
		}
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		{
			int size = _os_.uncompact_uint32();
			while (size > 0) {
				size--;
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				// Add throws if the stream repeats a key, and new entries join any already in the
				// dictionary.
				infos.Add(_k_, _v_);
			}
		}
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankHistory) {
			ScRankHistory _o_ = (ScRankHistory)_o1_;
			if (!infos.Equals(_o_.infos)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += infos.GetHashCode();
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(infos).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRankHistory();
		}
	}
}
}
