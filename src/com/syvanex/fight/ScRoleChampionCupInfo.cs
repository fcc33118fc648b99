/*
 * Message type 1245296, carrying two int-to-int maps, jointimes and cupnum, dispatched to
 * CoffeeSportMgr.Response. Each map goes on the wire as a compact count followed by its key and
 * value pairs, with jointimes first. unmarshal reads the maps back in that order. A count read at
 * the wrong point would shift every later value.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRoleChampionCupInfo : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245296;
	/// <summary>
	/// Public constants declared on the message class. Nothing in marshal or unmarshal limits map
	/// keys to these values.
	/// </summary>
	public const int JOIN_KNOCKOUT_CAMPION = -1;
	public const int JOIN_KNOCKOUT_ELITE = -2;
	public const int CUP_CAMPION = 1;
	public const int CUP_ELITE = 2;

	public System.Collections.Generic.Dictionary<int, int> jointimes;
	public System.Collections.Generic.Dictionary<int, int> cupnum;

	public  ScRoleChampionCupInfo()
	{
		// Both maps start empty because unmarshal only adds to them.
		jointimes = new System.Collections.Generic.Dictionary<int, int>();
		cupnum = new System.Collections.Generic.Dictionary<int, int>();
	}

	public  ScRoleChampionCupInfo(System.Collections.Generic.Dictionary<int, int> _jointimes_, System.Collections.Generic.Dictionary<int, int> _cupnum_)
	{
		// Stores the caller's dictionaries themselves, not copies, so later changes by the caller
		// show up in this message.
		jointimes = _jointimes_;
		cupnum = _cupnum_;
	}

	protected override void process()
	{
		CoffeeSportMgr.Response(this);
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
		// Each count must equal the number of pairs written right after it, since unmarshal reads
		// exactly that many before the next map begins.
		_os_.compact_uint32(jointimes.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, int> _v_ in jointimes) {
			_os_.marshal(_v_.Key);
			_os_.marshal(_v_.Value);
		}
		// The second map's count follows directly after the last jointimes pair, with no
		// separator.
		_os_.compact_uint32(cupnum.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, int> _v_ in cupnum) {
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
				// Add throws if a key repeats, and the entries join any already in the map.
				jointimes.Add(_k_, _v_);
			}
		}
		{
			// With counts 2 and 1, unmarshal first reads two pairs into jointimes, then reads this
			// count and one pair into cupnum.
			int size = _os_.uncompact_uint32();
			while (size > 0) {
				size--;
				int _k_;
				_k_ = _os_.unmarshal_int();
				int _v_;
				_v_ = _os_.unmarshal_int();
				// The same rule applies here: a repeated key throws, and entries are added to what
				// cupnum already holds.
				cupnum.Add(_k_, _v_);
			}
		}
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRoleChampionCupInfo) {
			ScRoleChampionCupInfo _o_ = (ScRoleChampionCupInfo)_o1_;
			if (!jointimes.Equals(_o_.jointimes)) return false;
			if (!cupnum.Equals(_o_.cupnum)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += jointimes.GetHashCode();
		__h__ += cupnum.GetHashCode();
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(jointimes).Append(",");
		__sb__.Append(cupnum).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRoleChampionCupInfo();
		}
	}
}
}
