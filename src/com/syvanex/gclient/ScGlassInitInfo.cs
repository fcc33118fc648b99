/*
 * Sends the full state of the glass cells as a list of integers, written as a compact count
 * followed by each value. Processing resets GlassCellManager.instance with that list when an
 * instance exists, and does nothing otherwise.
 */
using System.Collections.Generic;

namespace com.syvanex.gclient
{
	
	public class ScGlassInitInfo : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441996;
		
		/// <summary>
		/// These are the values a glass entry can take: a color code from 0 to 2, or -1 for a
		/// broken cell. Nothing in this class checks entries against them, and _validator_ accepts
		/// any list.
		/// </summary>
		public const int COLOR_RED = 0;
		
		public const int COLOR_GREEN = 1;
		
		public const int COLOR_BLUE = 2;
		
		public const int BROKEN = -1;
		
		public List<int> glasses;
		
		public ScGlassInitInfo()
		{
			glasses = new List<int>();
		}
		
		public ScGlassInitInfo(List<int> _glasses_)
		{
			glasses = _glasses_;
		}
		
		protected override void process()
		{
			GlassCellManager inst = GlassCellManager.instance;
			if (null != inst) inst.Reset(glasses);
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
			_os_.compact_uint32(this.glasses.Count);
			foreach (int _v_ in this.glasses)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Appends one int per counted entry to the list, which must start empty, as it does in
			// a fresh instance. A count of 0 leaves the list empty.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _v_ = _os_.unmarshal_int();
				this.glasses.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScGlassInitInfo)
			{
				ScGlassInitInfo _o_ = (ScGlassInitInfo)_o1_;
				if (!this.glasses.Equals(_o_.glasses)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.glasses.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.glasses).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new ScGlassInitInfo();
			}
		}
	}
}
