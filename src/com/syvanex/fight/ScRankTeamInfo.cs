/*
 * Message type 1245224, carrying a rank type and a list of RankPlayerInfo, dispatched to
 * RankManager.Response. On the wire the rank type comes first, then a compact count, then each
 * player marshalled in list order. unmarshal mirrors this: it creates one RankPlayerInfo per
 * counted entry, fills it from the stream and appends it.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.fight
{
public class ScRankTeamInfo : xio.Protocol {
	public const int PROTOCOL_TYPE = 1245224;

	public int ranktype;
	public System.Collections.Generic.List<RankPlayerInfo> players;

	public  ScRankTeamInfo()
	{
		// Starts empty because unmarshal only appends to it.
		players = new System.Collections.Generic.List<RankPlayerInfo>();
	}

	public  ScRankTeamInfo(int _ranktype_, System.Collections.Generic.List<RankPlayerInfo> _players_)
	{
		ranktype = _ranktype_;
		players = _players_;
	}

	protected override void process()
	{
		RankManager.Response(this);
	}

	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	public bool _validator_()
	{
		// Stops at the first invalid player, so an empty list counts as valid.
		foreach (RankPlayerInfo _v_ in players) {
			if (!_v_._validator_()) return false;
		}
		return true;
	}

	public override OctetsStream marshal(OctetsStream _os_)
	{
		_os_.marshal(ranktype);
		// The count must match the number of players written next, since unmarshal reads exactly
		// that many.
		_os_.compact_uint32(players.Count);
		foreach (RankPlayerInfo _v_ in players) {
			_os_.marshal(_v_);
		}
		return _os_;
	}

	public override OctetsStream unmarshal(OctetsStream _os_)
	{
		ranktype = _os_.unmarshal_int();
		{
			int size = _os_.uncompact_uint32();
			while (size > 0) {
				size--;
				RankPlayerInfo _v_;
				// Each entry gets a fresh object, so list items never share state.
				_v_ = new RankPlayerInfo();
				_v_.unmarshal(_os_);
				// Players keep the order they had on the stream.
				players.Add(_v_);
			}
		}
		return _os_;
	}

	public override bool Equals(System.Object _o1_)
	{
		if (_o1_ == this) return true;
		if (_o1_ is ScRankTeamInfo) {
			ScRankTeamInfo _o_ = (ScRankTeamInfo)_o1_;
			if (ranktype != _o_.ranktype) return false;
			if (!players.Equals(_o_.players)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int __h__ = 0;
		__h__ += ranktype;
		__h__ += players.GetHashCode();
		return __h__;
	}

	public override String ToString()
	{
		System.Text.StringBuilder __sb__ = new System.Text.StringBuilder();
		__sb__.Append("(");
		__sb__.Append(ranktype).Append(",");
		__sb__.Append(players).Append(",");
		__sb__.Append(")");
		return __sb__.ToString();
	}

	public class Factory : IFactory {
		public Factory()
		{
		}

		public xio.Protocol Create()
		{
			return new ScRankTeamInfo();
		}
	}
}
}
