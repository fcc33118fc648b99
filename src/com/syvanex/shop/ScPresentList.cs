/*
 * Carries a list of PresentInfo records and passes the whole message to GiftManager.Response.
 * marshal writes a compact count followed by each record, while unmarshal creates a fresh
 * PresentInfo per entry, lets it read itself and appends it in arrival order. _validator_ defers
 * to each record.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.shop
{
	//ScPresentList
	public class ScPresentList : xio.Protocol
	{
		
		public const int PROTOCOL_TYPE = 1048634;
		
		public System.Collections.Generic.LinkedList<PresentInfo> presents;
		
		public ScPresentList()
		{
			// The empty list is needed because unmarshal appends with AddLast.
			presents = new System.Collections.Generic.LinkedList<PresentInfo>();
		}
		
		public ScPresentList(
			System.Collections.Generic.LinkedList<PresentInfo> _presents_)
		{
			this.presents = _presents_;
		}
		
		protected override void process()
		{
			
			GiftManager.Response(this);
			
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			// Stops at the first record that fails its own check; an empty list passes.
			foreach (PresentInfo _v_ in presents)
				if (!_v_._validator_()) return false;
			return true;
		}
		
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.compact_uint32(presents.Count);
			foreach (PresentInfo _v_ in presents)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				// A new object per entry keeps records from sharing state; the count read first
				// sets how many are created, so 0 yields none.
				PresentInfo _v_ = new PresentInfo();
				_v_.unmarshal(_os_);
				presents.AddLast(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScPresentList)
			{
				ScPresentList _o_ = (ScPresentList)_o1_;
				if (!presents.Equals(_o_.presents)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += presents.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(presents).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory() {}
			
			public xio.Protocol Create()
			{
				return new ScPresentList();
			}
		}
	}
}
