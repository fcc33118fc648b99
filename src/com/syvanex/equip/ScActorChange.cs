/*
 * Carries two ints, id and desttime, as a message of type PROTOCOL_TYPE, marshalled in that order
 * and unmarshalled in the same order. process passes the whole instance to EquipManager.Response,
 * and that is the only handler call in the class. Equality, hashing, text and ordering use both
 * fields, and Factory supplies a parameterless instance.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScActorChange : Protocol
	{
		public const int PROTOCOL_TYPE = 786486;

		public int id;
		public int desttime;

		public ScActorChange()
		{
		}

		public ScActorChange(int _id_, int _desttime_)
		{
			id=_id_;
			desttime=_desttime_;
		}

		protected override void process()
		{
			// Response receives this object, so it reads id and desttime from it as they stand
			// when process runs.
			EquipManager.Response(this);
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			bool ret = true;
			return ret;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(desttime);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			desttime = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is ScActorChange)
			{
				ScActorChange _o_ = (ScActorChange)_o1_;
				if (id != _o_.id) return false;
				if (desttime != _o_.desttime) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += id;
			// The hash is a sum, so id 3 with desttime 100 gives 103.
			_h_ += desttime;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _out_ = new StringBuilder();
			_out_.Append("(");
			_out_.Append(id).Append(",");
			_out_.Append(desttime).Append(",");
			_out_.Append(")");
			return _out_.ToString();
		}

		public int CompareTo(ScActorChange _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// id decides the order and desttime breaks ties, so (3,100) sorts before (3,200).
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = desttime - _o_.desttime;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public Factory() {}
			public Protocol Create()
			{
				return new ScActorChange();
			}
		}
	}
}
