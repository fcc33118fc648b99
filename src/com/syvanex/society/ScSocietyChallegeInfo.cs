/*
 * Bundles challenge state into one message: two leading ints, a list of top-society entries, the
 * receiver's own score entry and two trailing ints. marshal writes the list as a compact count
 * followed by each element, and unmarshal reads the same layout back, decoding a new TopSocityInfo
 * for each counted entry. The default constructor has to run before unmarshal, because decoding
 * appends to topsocieties and fills selfscore in place; the Factory supplies such an instance.
 * process passes the result to SocietyManager.Response.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;
using com.syvanex;
using xio;
using System.Text;
namespace com.syvanex.society
{
	public class ScSocietyChallegeInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310772;
		public   int started;
		public int time;
		public System.Collections.Generic.LinkedList<com.syvanex.society.TopSocityInfo> topsocieties;
		public   com.syvanex.society.EndlessScoreInfo selfscore;
		public int lastrank;
		public int leftcount;

		public ScSocietyChallegeInfo()
		{
			// Both objects are created here because unmarshal calls AddLast on the list and
			// unmarshal on selfscore instead of assigning new ones.
			topsocieties = new System.Collections.Generic.LinkedList<com.syvanex.society.TopSocityInfo>();
			selfscore = new com.syvanex.society.EndlessScoreInfo();
		}

		/// <summary>
		/// Keeps the caller's list and score object themselves, not copies, so later changes to
		/// them show up in this message.
		/// </summary>
		public ScSocietyChallegeInfo(int _started_, int _time_, System.Collections.Generic.LinkedList<com.syvanex.society.TopSocityInfo> _topsocieties_, com.syvanex.society.EndlessScoreInfo _selfscore_, int _lastrank_, int _leftcount_)
		{
			this.started = _started_;
			this.time = _time_;
			this.topsocieties = _topsocieties_;
			this.selfscore = _selfscore_;
			this.lastrank = _lastrank_;
			this.leftcount = _leftcount_;
		}

		protected override void process()
        {
			// protocol handle
			SocietyManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			// Checks each listed entry and then selfscore, and stops at the first failure. An
			// empty list goes straight to the selfscore check.
			foreach (com.syvanex.society.TopSocityInfo _v_ in topsocieties)
				if (!_v_._validator_()) return false;
			if (!selfscore._validator_()) return false;
			return true;
		}


		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.started);
			_os_.marshal(this.time);
			// The element count goes first so the reader knows how many entries follow: 3 entries
			// give a count of 3 and then three nested records.
			_os_.compact_uint32(topsocieties.Count);
			foreach (com.syvanex.society.TopSocityInfo _v_ in topsocieties)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(this.selfscore);
			_os_.marshal(this.lastrank);
			_os_.marshal(this.leftcount);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.started = _os_.unmarshal_int();
			this.time = _os_.unmarshal_int();
			{
				int size = _os_.uncompact_uint32();
				// Counts down from the decoded size, so a size of 0 reads no entries and leaves
				// the list unchanged.
				for (; 0<size; --size)
				{
					com.syvanex.society.TopSocityInfo _v_ = new com.syvanex.society.TopSocityInfo();
					_v_.unmarshal(_os_);
					// Entries are appended, so decoding into an instance that already holds
					// entries keeps the old ones ahead of the new.
					topsocieties.AddLast(_v_);
				}
			}
			// Decodes into the existing selfscore object, which is why the constructor must have
			// created it.
			this.selfscore.unmarshal(_os_);
			this.lastrank = _os_.unmarshal_int();
			this.leftcount = _os_.unmarshal_int();
			return _os_;
		}

		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScSocietyChallegeInfo)
			{
				ScSocietyChallegeInfo _o_ = (ScSocietyChallegeInfo)_o1_;
				if (this.started != _o_.started) return false;
				if (this.time != _o_.time) return false;
				if (!this.topsocieties.Equals(_o_.topsocieties)) return false;
				if (!this.selfscore.Equals(_o_.selfscore)) return false;
				if (this.lastrank != _o_.lastrank) return false;
				if (this.leftcount != _o_.leftcount) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.started;
			__h__ += this.time;
			__h__ += this.topsocieties.GetHashCode();
			__h__ += this.selfscore.GetHashCode();
			__h__ += this.lastrank;
			__h__ += this.leftcount;
			return __h__;
		}
		                
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(started).Append(",");
			__sb__.Append(time).Append(",");
			__sb__.Append(topsocieties).Append(",");
			__sb__.Append(selfscore).Append(",");
			__sb__.Append(lastrank).Append(",");
			__sb__.Append(leftcount).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScSocietyChallegeInfo();
			}
		}
	}
}
