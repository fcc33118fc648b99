/*
 * Holds a role id and a name as message type 1310733: id as an int, then name as a string in
 * UTF-16. When one is received, process forwards it to SocietyManager.Response. Unlike the
 * int-only messages, it defines no CompareTo.
 */
using xio;
using System;
using System.Text;
using com.syvanex.society;
using com.syvanex.io;

namespace com.syvanex.society
{
	public class Kickout : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 1310733;
		
		public int id; //Roleid
		public string name;


		/// <summary>
		/// Starts name as an empty string rather than null, because Equals, GetHashCode and
		/// ToString all call members of name.
		/// </summary>
		public Kickout() {
			name = String.Empty;
		}

		public Kickout(int _id_, string _name_) {
			id = _id_;
			name = _name_;
		}

		protected override void process()
		{
			SocietyManager.Response(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public bool _validator_() {
			return true;
		}

		/// <summary>
		/// Writes id first, then name encoded as "utf-16". unmarshal_String has to use the same
		/// encoding name, or the text decodes differently.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(name, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			id = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_) {
			if (_o1_==this) return true;
			if (_o1_ is Kickout) {
				Kickout _o_ = (Kickout)_o1_;
				if (!id.Equals(_o_.id)) return false;
				if (!name.Equals(_o_.name)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_=0;
			_h_ += id.GetHashCode();
			_h_ += name.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Logs the length of the name, not its text, so id 7 with name "abc" gives "(7,T3,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}


		 public class Factory : IFactory
		{
			public Protocol Create() 
			{
				return new Kickout();
			}
		}
	}
}
