/*
 * Carries partsid, partsnum and a list of Pairs entries, consumeparts, in a message whose process
 * body is empty. The list is encoded as a compact count followed by each entry in turn. Validation
 * succeeds only if each entry's own validator does. Equality and hashing use the list object
 * itself rather than its contents.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.equip
{
//GEN-BEGIN:xio.CsExchangeParts
	public class CsExchangeParts : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786491;

		public int partsid;
		public int partsnum;
		public List<Pairs> consumeparts;

		/// <summary>
		/// Starts with an empty list so that unmarshal has a list to append decoded entries to.
		/// </summary>
		public CsExchangeParts() 
		{
		  consumeparts = new List<Pairs>();
		}

		public CsExchangeParts(int _partsid_, int _partsnum_, List<Pairs> _consumeparts_) 
		{
			this.partsid = _partsid_;
			this.partsnum = _partsnum_;
			this.consumeparts = _consumeparts_;
		}

		protected override void process() 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}
		public class Factory : IFactory {
			public xio.Protocol Create() {
				return new CsExchangeParts();
			}
		}

		/// <summary>
		/// Returns false at the first entry whose validator fails, and an empty list passes.
		/// </summary>
		public bool _validator_() 
		{
			foreach (Pairs _v_ in consumeparts)
				if (!_v_._validator_()) 
			  		return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(partsid);
			_os_.marshal(partsnum);
			_os_.compact_uint32(consumeparts.Count);
			foreach (Pairs _v_ in consumeparts)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		/// <summary>
		/// Decoded entries are appended to whatever consumeparts already holds, so this expects an
		/// empty list; a count of 0 adds nothing.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) 
		{
			partsid = _os_.unmarshal_int();
			partsnum = _os_.unmarshal_int();
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				Pairs _v_ = new Pairs();
				_v_.unmarshal(_os_);
				consumeparts.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ is CsExchangeParts) 
			{
				CsExchangeParts _o_ = (CsExchangeParts)_o1_;
				if (partsid != _o_.partsid) return false;
				if (partsnum != _o_.partsnum) return false;
				// List<T>.Equals is reference equality, so this check passes only when both
				// messages share the same list instance.
				if (!consumeparts.Equals(_o_.consumeparts)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += partsid;
			_h_ += partsnum;
			_h_ += consumeparts.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(partsid).Append(",");
			_sb_.Append(partsnum).Append(",");
			_sb_.Append(consumeparts).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	} // class CsExchangeParts
//GEN-END:xio.CsExchangeParts
} // namespace com.syvanex.equip
