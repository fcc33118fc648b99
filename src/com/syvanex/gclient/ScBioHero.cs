/*
 * Carries a list of ints named heros and forwards each received message to ClientManager.Response.
 * On the wire the list is a compact count followed by that many ints. unmarshal appends to the
 * list the default constructor created, so it expects a fresh instance such as the Factory makes.
 */
namespace com.syvanex.gclient
{
	using System;
	using com.syvanex.io;
	using System.Collections.Generic;
	
	public class ScBioHero : global::xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441970;
		public List<int> heros;
	
		//--------------
		public ScBioHero()
		{
			// Created here so unmarshal has a list to add into.
			heros = new List<int>();
		}
		public ScBioHero(List<int> _heros_)
		{
			heros = _heros_;
		}
		protected override void process()
		{
			ClientManager.Response(this);
		}
		//--------------
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
	
		public bool _validator_()
		{
			return true;
		}
		//--------------
		public override OctetsStream marshal( OctetsStream _os_ )
		{
			// The count goes first so the reader knows how many ints follow: [4, 9] is written as
			// count 2, then 4, then 9.
			_os_.compact_uint32(heros.Count);
			foreach (int _v_ in heros)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
	
		public override OctetsStream unmarshal( OctetsStream _os_ )
		{
			// Counts down from the decoded count; a count of 0 reads nothing and leaves the list
			// as it was. Values are added, not replaced, so running this twice on one instance
			// concatenates the two lists.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; _n_--)
			{
				int _v_ = _os_.unmarshal_int();
				heros.Add(_v_);
			}
			return _os_;
		}
	
		//--------------
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScBioHero)
			{
				ScBioHero _o_ = (ScBioHero)_o1_;
				if (!heros.Equals(_o_.heros)) return false;
				return true;
			}
			return false;
		}
	
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += heros.GetHashCode();
			return _h_;
		}
	
		//--------------
		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(heros).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	
		//--------------
		public class Factory : IFactory
		{
			public Factory() { }
			public global::xio.Protocol Create()
			{
				return new ScBioHero();
			}
		}
	}
	// end of class ScBioHero
}
// end of namespace com.syvanex.gclient
