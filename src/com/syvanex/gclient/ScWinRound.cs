/*
 * Carries two round-win counts and on receipt passes both to ClientManager.RoundWin. They go on
 * the wire as two ints, policewinround first and terristwinround second, and equality, hashing and
 * ordering follow that same order.
 */
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.gclient
{
	public class ScWinRound : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 1441940;

		public int policewinround;

		public int terristwinround;

		public ScWinRound()
		{
		}

		public ScWinRound(int _policewinround_, int _terristwinround_)
		{
			policewinround = _policewinround_;
			terristwinround = _terristwinround_;
		}

		protected override void process()
		{
			// Passes the counts in wire order.
			ClientManager.RoundWin(this.policewinround, this.terristwinround);
		}

		public override int getType()
		{
			return 1441940;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.policewinround);
			_os_.marshal(this.terristwinround);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Must read in the order marshal writes; swapping these two lines would swap the two
			// counts.
			this.policewinround = _os_.unmarshal_int();
			this.terristwinround = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is ScWinRound)
			{
				ScWinRound scWinRound = (ScWinRound)_o1_;
				return this.policewinround == scWinRound.policewinround && this.terristwinround == scWinRound.terristwinround;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int num = 0;
			num += this.policewinround;
			// The hash is the sum of both counts, e.g. 3 and 2 give 5.
			return num + this.terristwinround;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append(this.policewinround).Append(",")
				.Append(this.terristwinround)
				.Append(",")
				.Append(")")
				.ToString();
		}

		/// <summary>
		/// Compares policewinround first and looks at terristwinround only on a tie. For example,
		/// (3,1) against (3,4) gives -3.
		/// </summary>
		public int CompareTo(ScWinRound _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int num = 0;
			num = this.policewinround - _o_.policewinround;
			if (num != 0)
			{
				return num;
			}
			num = this.terristwinround - _o_.terristwinround;
			if (num != 0)
			{
				return num;
			}
			return num;
		}

		public new class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new ScWinRound();
			}
		}
	}
}
