/*
 * Pairs a chart type with a name string in a protocol message. marshal writes the int and then the
 * name encoded as UTF-16, and unmarshal reads them back in the same order with the same encoding.
 * The Factory builds its instance through the parameterless constructor, which gives name an empty
 * string until unmarshal replaces it.
 */
namespace com.syvanex.fight
{
    public class CsChampionCupChartPageByName : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245300;

        public int charttype;
        public string name;
		
		public CsChampionCupChartPageByName()
		{
			// name starts as an empty string, so Equals, GetHashCode and ToString have a string to
			// call members on even before unmarshal runs.
			this.name = string.Empty;
		}
		public CsChampionCupChartPageByName(int _charttype_, string _name_)
		{
			this.charttype = _charttype_;
			this.name = _name_;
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

		public override global::com.syvanex.io.OctetsStream marshal(global::com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.charttype);
			// This encoding name must match the one passed to unmarshal_String, or the text will
			// not read back the same.
			_os_.marshal(this.name, "utf-16");
			return _os_;
		}

		public override global::com.syvanex.io.OctetsStream unmarshal(global::com.syvanex.io.OctetsStream _os_)
		{
			this.charttype = _os_.unmarshal_int();
			this.name = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is global::com.syvanex.fight.CsChampionCupChartPageByName)
			{
				global::com.syvanex.fight.CsChampionCupChartPageByName _o_ = (global::com.syvanex.fight.CsChampionCupChartPageByName)_o1_;
				if (this.charttype != _o_.charttype)
				{
					return false;
				}
				if (!this.name.Equals(_o_.name))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.charttype;
			_h_ += this.name.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			global::System.Text.StringBuilder _sb_ = new global::System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.charttype).Append(",");
			// Prints the name's length after a "T" rather than its text, so charttype 1 with name
			// "abc" gives "(1,T3,)".
			_sb_.Append("T").Append(this.name.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : global::com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new global::com.syvanex.fight.CsChampionCupChartPageByName();
			}
		}
    }
}
