/*
 * Carries one int energy value from the stream and, when processed, hands it to
 * ClientManager.MyEnergy. The nested Factory creates an empty instance with energy at 0, and
 * unmarshal then overwrites it with the int read from the stream.
 */
using System.Text;
using com.syvanex.io;

namespace com.syvanex.gclient
{
	public class ScMyEnergy : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1441922;

		public int energy;

		public ScMyEnergy()
		{
		}

		public ScMyEnergy(int _energy_)
		{
			energy = _energy_;
		}

		protected override void process()
		{
			ClientManager.MyEnergy(energy);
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
			// The whole payload is one int, and unmarshal reads it back from the same place.
			_os_.marshal(energy);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			energy = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true; else if (_o1_ is ScMyEnergy)
			{
				ScMyEnergy _o_ = (ScMyEnergy)_o1_;
				if (energy != _o_.energy) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash equals energy, so two instances that Equals accepts also share a hash.
			_h_ += energy;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// The trailing comma stays even for the only field, so energy 12 prints as (12,).
			_sb_.Append(energy).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int CompareTo(ScMyEnergy _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The difference decides the order, for example energy 3 against 10 gives -7, so this
			// instance sorts first.
			_c_ = energy - _o_.energy;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScMyEnergy();
			}
		}
	}
}
