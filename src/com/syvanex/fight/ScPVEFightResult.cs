/*
 * Delivers a fight outcome (roomid, win, round and a map of int scores) as message type 1245277.
 * The three ints are followed by a compact count and that many key/value int pairs, read back in
 * the same order. Before handing the message to FightManager.Response, process may set the
 * ThreadSyncher pause flag, depending on which scene is loaded.
 */
using System;
using com.syvanex.io;
using xio;
using System.Text;
using System.Collections.Generic;

namespace com.syvanex.fight
{
	/// <summary>
	/// 服务器告诉玩家，自己的战斗结果，玩家显示自己的结果。
	/// </summary>
	public class ScPVEFightResult : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1245277;

		public int roomid;
		
		public int win;
		
		public int round;
		public Dictionary<int, int> scores;
		
        public ScPVEFightResult()
		{
			scores = new Dictionary<int, int>();
		}
		
        public ScPVEFightResult(int _roomid_, int _win_, int _round_, Dictionary<int, int> _scores_)
		{
			roomid = _roomid_;
			win = _win_;
			round = _round_;
			scores = _scores_;
		}
		
		override protected void process()
		{
			// Unless the loaded Unity level is named "MainUI", ThreadSyncher.Pause is set to true
			// first, so it is already set when FightManager.Response runs. In "MainUI" the flag is
			// left as it was.
			if (!UnityEngine.Application.loadedLevelName.Equals("MainUI"))
			{
				ThreadSyncher.Pause = true;
			}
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
			_os_.marshal(roomid);
			_os_.marshal(win);
			_os_.marshal(round);
			_os_.compact_uint32(scores.Count);
			foreach (KeyValuePair<int, int> _v_ in scores)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			roomid = _os_.unmarshal_int();
			win = _os_.unmarshal_int();
			round = _os_.unmarshal_int();
			// Pairs are added to the dictionary built by the default constructor. A key repeated
			// in the stream makes Dictionary.Add throw ArgumentException, and the rest of the
			// message is left unread.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
			{
				int _k;
				_k = _os_.unmarshal_int();
				int _v;
				_v = _os_.unmarshal_int();
				scores.Add(_k, _v);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScPVEFightResult) {
				ScPVEFightResult _o_ = (ScPVEFightResult)_o1_;
				if (roomid != _o_.roomid) return false;
				if (win != _o_.win) return false;
				if (round != _o_.round) return false;
				if (!scores.Equals(_o_.scores)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += roomid;
			_h_ += win;
			_h_ += round;
			_h_ += scores.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder ();
			_sb_.Append("(");
			_sb_.Append(roomid).Append(",");
			_sb_.Append(win).Append(",");
			_sb_.Append(round).Append(",");
			_sb_.Append(scores).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	
		public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new ScPVEFightResult();
			}
		}
	}
}
