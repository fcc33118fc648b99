/*
 * Carries nine integer results of a robot level as one protocol message. marshal writes them to an
 * OctetsStream and unmarshal reads them back in the same order, so the two lists must stay
 * aligned. process does nothing when the message arrives, and the validator accepts any values.
 * Equals, GetHashCode, ToString and CompareTo all walk the same nine fields in declaration order,
 * and the nested Factory yields a blank instance for unmarshal to fill.
 */
using com.syvanex.io;
using System.Text;

namespace com.syvanex.user
{
	public class CsRobotLevelResult : xio.Protocol
	{
		/// <summary>
		/// Returned by getType to tag this message kind.
		/// </summary>
		public const int PROTOCOL_TYPE = 1114125;

		public int passed;
		public int score;
		public int level;
		public int kill;
		public int headshot;
		public int death;
		public int battletime;
		public int gem;
		public int side;

		public CsRobotLevelResult()
		{
		}
		public CsRobotLevelResult(int _passed_, int _score_, int _level_, int _kill_, int _headshot_, int _death_, int _battletime_, int _gem_, int _side_)
		{
			this.passed = _passed_;
			this.score = _score_;
			this.level = _level_;
			this.kill = _kill_;
			this.headshot = _headshot_;
			this.death = _death_;
			this.battletime = _battletime_;
			this.gem = _gem_;
			this.side = _side_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		/// <summary>
		/// Writes the nine ints in field order. A reader must call unmarshal_int the same nine
		/// times in the same order, so adding or moving a field means changing both methods
		/// together.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.passed);
			_os_.marshal(this.score);
			_os_.marshal(this.level);
			_os_.marshal(this.kill);
			_os_.marshal(this.headshot);
			_os_.marshal(this.death);
			_os_.marshal(this.battletime);
			_os_.marshal(this.gem);
			_os_.marshal(this.side);
			return _os_;
		}

		/// <summary>
		/// Overwrites every field from the stream with no range check, so whatever the nine ints
		/// decode to is kept.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.passed = _os_.unmarshal_int();
			this.score = _os_.unmarshal_int();
			this.level = _os_.unmarshal_int();
			this.kill = _os_.unmarshal_int();
			this.headshot = _os_.unmarshal_int();
			this.death = _os_.unmarshal_int();
			this.battletime = _os_.unmarshal_int();
			this.gem = _os_.unmarshal_int();
			this.side = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is CsRobotLevelResult)
			{
				CsRobotLevelResult _o_ = (CsRobotLevelResult)_o1_;
				if (this.passed != _o_.passed)
				{
					return false;
				}
				if (this.score != _o_.score)
				{
					return false;
				}
				if (this.level != _o_.level)
				{
					return false;
				}
				if (this.kill != _o_.kill)
				{
					return false;
				}
				if (this.headshot != _o_.headshot)
				{
					return false;
				}
				if (this.death != _o_.death)
				{
					return false;
				}
				if (this.battletime != _o_.battletime)
				{
					return false;
				}
				if (this.gem != _o_.gem)
				{
					return false;
				}
				if (this.side != _o_.side)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hash is the plain sum of the fields, so equal messages hash alike, but different
		/// ones can collide: score 3 with kill 1 and score 1 with kill 3 both add 4.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.passed;
			_h_ += this.score;
			_h_ += this.level;
			_h_ += this.kill;
			_h_ += this.headshot;
			_h_ += this.death;
			_h_ += this.battletime;
			_h_ += this.gem;
			_h_ += this.side;
			return _h_;
		}

		/// <summary>
		/// Produces a comma-separated list with a trailing comma; all fields set to 1 give
		/// "(1,1,1,1,1,1,1,1,1,)".
		/// </summary>
		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(this.passed).Append(",");
			_s_.Append(this.score).Append(",");
			_s_.Append(this.level).Append(",");
			_s_.Append(this.kill).Append(",");
			_s_.Append(this.headshot).Append(",");
			_s_.Append(this.death).Append(",");
			_s_.Append(this.battletime).Append(",");
			_s_.Append(this.gem).Append(",");
			_s_.Append(this.side).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		/// <summary>
		/// Orders by passed, then score, and so on down to side, returning the first non-zero
		/// difference; passed 1 against 0 returns 1 without looking at score.
		/// </summary>
		public int CompareTo(CsRobotLevelResult _o_)
		{
			if (_o_ == this)
			{
				return 0;
			}
			int _c_ = 0;
			_c_ = this.passed - _o_.passed;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.score - _o_.score;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.level - _o_.level;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.kill - _o_.kill;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.headshot - _o_.headshot;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.death - _o_.death;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.battletime - _o_.battletime;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.gem - _o_.gem;
			if (0 != _c_)
			{
				return _c_;
			}
			_c_ = this.side - _o_.side;
			if (0 != _c_)
			{
				return _c_;
			}
			return _c_;
		}

		/// <summary>
		/// Builds an empty message whose fields stay zero until unmarshal fills them.
		/// </summary>
		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new CsRobotLevelResult();
			}
		}
	}
}
