/*
 * Carries a group id, an ordered list of integer items and a cost as one message, and hands the
 * decoded instance to ResearchManager.Response when processed. marshal writes groupid, then a
 * compact count followed by each item, then cost. unmarshal reads the same fields in the same
 * order, so the two methods must change together. Factory supplies an empty instance for unmarshal
 * to fill.
 */
using xio;
using System;

namespace com.syvanex.equip
{
	public class ScResearch : Protocol
	{
		public const int PROTOCOL_TYPE = 786450;

		public int groupid;
		public System.Collections.Generic.LinkedList<int> items;
		public int cost;

		public ScResearch()
		{
			// The parameterless constructor allocates the list because unmarshal appends to it
			// with AddLast rather than replacing it.
			items = new System.Collections.Generic.LinkedList<int>();
		}

		public ScResearch(int _groupid_, System.Collections.Generic.LinkedList<int> _items_, int _cost_)
		{
			groupid = _groupid_;
			items = _items_;
			cost = _cost_;
		}

		protected override void process()
		{
			ResearchManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(groupid);
			// The count prefix tells unmarshal how many ints follow; an empty list writes only the
			// count zero before cost.
			_os_.compact_uint32(items.Count);
			foreach (int _v_ in items)
			{
				_os_.marshal(_v_);
			}
			_os_.marshal(cost);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			groupid = _os_.unmarshal_int();
			{
				int _n_ = _os_.uncompact_uint32();
				// Runs exactly n times: for n = 3 the pre-decrement yields 2, 1 and 0, then -1
				// stops the loop, and n = 0 reads nothing.
				while (--_n_ >= 0)
				{
					int _v_;
					_v_ = _os_.unmarshal_int();
					// Items are appended, so unmarshalling into an instance that already holds
					// items keeps the old ones ahead of the new.
					items.AddLast(_v_);
				}
			}
			cost = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ is ScResearch)
			{
				ScResearch _o_ = (ScResearch)_o1_;
				if (groupid != _o_.groupid) return false;
				if (!items.Equals(_o_.items)) return false;
				if (cost != _o_.cost) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += groupid;
			// Sums the fields with ordinary int wraparound; for groupid 2 and cost 3 the result is
			// 5 plus the list's own hash.
			_h_ += items.GetHashCode();
			_h_ += cost;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(groupid).Append(",");
			_sb_.Append(items).Append(",");
			_sb_.Append(cost).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{

			public Protocol Create()
			{
				return new ScResearch();
			}

		}

	}

}
