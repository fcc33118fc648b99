/*
 * Carries one page of ranked EndlessSocietyInfo entries, plus the page number and the total page
 * count, as a network message. The Factory builds an empty instance and unmarshal fills it from
 * the stream. process then hands the filled message to SocietyManager.Response. marshal writes the
 * same three fields in the same order for the sending side.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using Ignore = System.Runtime.Serialization.IgnoreDataMemberAttribute;

namespace com.syvanex.society
{
	public class ScEndlessFactionRank : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310770;

		public int page;
		public int totalpage;
		public LinkedList<EndlessSocietyInfo> factions;

		/// <summary>
		/// The list is created up front because unmarshal only appends to it and never allocates
		/// one itself.
		/// </summary>
		public ScEndlessFactionRank() {
			factions = new LinkedList<EndlessSocietyInfo>();
		}

		/// <summary>
		/// The caller's list is stored as the same object rather than a copy, so later changes to
		/// it show up in this message.
		/// </summary>
		public ScEndlessFactionRank(int _page_, int _totalpage_, LinkedList<EndlessSocietyInfo> _factions_) {
			page = _page_;
			totalpage = _totalpage_;
			factions = _factions_;
		}

		protected override void process() {
			SocietyManager.Response(this);
		}

		public override int getType() { return PROTOCOL_TYPE; }

		/// <summary>
		/// Stops and returns false at the first entry whose own check fails; an empty list passes.
		/// </summary>
		public bool _validator_() {
			foreach (EndlessSocietyInfo _v_ in factions) {
				if (!_v_._validator_()) return false;
			}

			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(page);
			_os_.marshal(totalpage);
			// The entry count goes out before the entries so that unmarshal knows how many to read
			// back.
			_os_.compact_uint32(factions.Count);
			foreach (EndlessSocietyInfo _v_ in factions) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			page = _os_.unmarshal_int();
			totalpage = _os_.unmarshal_int();
			// Reads the count that marshal wrote and then that many entries; a count of zero reads
			// nothing. Entries are added after any that are already in the list, so decoding
			// expects a fresh instance.
			for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) {
				EndlessSocietyInfo _v_ = new EndlessSocietyInfo();
				_v_.unmarshal(_os_);
				factions.AddLast(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;

			if (_o1_ is ScEndlessFactionRank) {
				ScEndlessFactionRank _o_ = (ScEndlessFactionRank)_o1_;
				if (page != _o_.page) return false;
				if (totalpage != _o_.totalpage) return false;
				if (!factions.Equals(_o_.factions)) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += page;
			_h_ += totalpage;
			_h_ += factions.GetHashCode();
			return _h_;
		}

		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(page).Append(",");
			_sb_.Append(totalpage).Append(",");
			_sb_.Append(factions).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create() { return new ScEndlessFactionRank(); }
		}
	}
}
