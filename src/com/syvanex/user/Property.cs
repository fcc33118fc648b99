/*
 * Holds one profile record of thirteen fields and converts it to and from an OctetsStream. marshal
 * writes the fields in a fixed order: ints as plain values, the two strings as UTF-16, and each
 * dictionary as a compact count followed by key/value int pairs. unmarshal reads them back in
 * exactly that order, so the two methods must change together. Equals, GetHashCode and ToString
 * work field by field over the same set.
 */
using com.syvanex.io;
using System;
using System.Collections.Generic;
using System.Text;

namespace com.syvanex.user
{
	public class Property : Marshal
	{
		public int rank;
		public int exp;
		public int createtime;
		public string name;
		public int iconid;
		public int teamid;
		public string teamname;
		public Dictionary<int, int> medals;
		public Dictionary<int, int> medalsshow;
		public int vipstatus;
		public int monthcard;
		public int championiconlevel;
		public int title;

		/// <summary>
		/// Gives the strings and dictionaries non-null starting values, which unmarshal relies on
		/// because it adds entries to the existing dictionaries instead of creating new ones.
		/// </summary>
		public Property()
		{
			name = string.Empty;
			teamname = string.Empty;
			medals = new Dictionary<int, int>();
			medalsshow = new Dictionary<int, int>();
		}

		/// <summary>
		/// Stores the given dictionary references as they are, so later changes made by the caller
		/// show up here. A null string or dictionary makes marshal, Equals or GetHashCode throw
		/// when first used.
		/// </summary>
		public Property(int _rank_, int _exp_, int _createtime_, string _name_, int _iconid_, int _teamid_, string _teamname_, Dictionary<int, int> _medals_, Dictionary<int, int> _medalsshow_, int _vipstatus_, int _monthcard_, int _championiconlevel_, int _title_)
		{
			rank = _rank_;
			exp = _exp_;
			createtime = _createtime_;
			name = _name_;
			iconid = _iconid_;
			teamid = _teamid_;
			teamname = _teamname_;
			medals = _medals_;
			medalsshow = _medalsshow_;
			vipstatus = _vipstatus_;
			monthcard = _monthcard_;
			championiconlevel = _championiconlevel_;
			title = _title_;
		}

		/// <summary>
		/// Accepts every state, whatever the field values are.
		/// </summary>
		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(rank);
			_os_.marshal(exp);
			_os_.marshal(createtime);
			// The "utf-16" encoding name must match the one unmarshal passes when it reads this
			// string back.
			_os_.marshal(name, "utf-16");
			_os_.marshal(iconid);
			_os_.marshal(teamid);
			_os_.marshal(teamname, "utf-16");
			// The count comes first so unmarshal knows how many pairs follow; an empty dictionary
			// writes only a count of zero and no pairs.
			_os_.compact_uint32(medals.Count);
			foreach (KeyValuePair<int, int> _v_ in medals)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.compact_uint32(medalsshow.Count);
			foreach (KeyValuePair<int, int> _v_ in medalsshow)
			{
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.marshal(vipstatus);
			_os_.marshal(monthcard);
			_os_.marshal(championiconlevel);
			_os_.marshal(title);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			rank = _os_.unmarshal_int();
			exp = _os_.unmarshal_int();
			createtime = _os_.unmarshal_int();
			name = _os_.unmarshal_String("utf-16");
			iconid = _os_.unmarshal_int();
			teamid = _os_.unmarshal_int();
			teamname = _os_.unmarshal_String("utf-16");
			// Reads the count and then that many pairs. Dictionary.Add throws on a key already
			// present, including keys left over from an earlier unmarshal into the same object.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				int _v_ = _os_.unmarshal_int();
				medals.Add(_k_, _v_);
			}
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				int _v_ = _os_.unmarshal_int();
				medalsshow.Add(_k_, _v_);
			}
			vipstatus = _os_.unmarshal_int();
			monthcard = _os_.unmarshal_int();
			championiconlevel = _os_.unmarshal_int();
			title = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// Returns true at once for the same reference; otherwise it compares each field in
		/// declaration order and returns false at the first mismatch.
		/// </summary>
		public override bool Equals(object _o1_)
		{
			if (_o1_ == (object)this)
			{
				return true;
			}
			else if (_o1_ is Property)
			{
				Property _o_ = (Property)_o1_;
				if (rank != _o_.rank)
				{
					return false;
				}
				if (exp != _o_.exp)
				{
					return false;
				}
				if (createtime != _o_.createtime)
				{
					return false;
				}
				if (!name.Equals(_o_.name))
				{
					return false;
				}
				if (iconid != _o_.iconid)
				{
					return false;
				}
				if (teamid != _o_.teamid)
				{
					return false;
				}
				if (!teamname.Equals(_o_.teamname))
				{
					return false;
				}
				if (!medals.Equals(_o_.medals))
				{
					return false;
				}
				if (!medalsshow.Equals(_o_.medalsshow))
				{
					return false;
				}
				if (vipstatus != _o_.vipstatus)
				{
					return false;
				}
				if (monthcard != _o_.monthcard)
				{
					return false;
				}
				if (championiconlevel != _o_.championiconlevel)
				{
					return false;
				}
				if (title != _o_.title)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Sums the field hashes with int addition, which wraps on overflow in the default
			// unchecked context. Because addition ignores order, swapping rank 3 and exp 10 gives
			// the same hash.
			int _h_ = 0;
			_h_ += rank;
			_h_ += exp;
			_h_ += createtime;
			_h_ += name.GetHashCode();
			_h_ += iconid;
			_h_ += teamid;
			_h_ += teamname.GetHashCode();
			_h_ += medals.GetHashCode();
			_h_ += medalsshow.GetHashCode();
			_h_ += vipstatus;
			_h_ += monthcard;
			_h_ += championiconlevel;
			_h_ += title;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(rank).Append(",");
			_sb_.Append(exp).Append(",");
			_sb_.Append(createtime).Append(",");
			// Writes "T" and the string's length instead of its text, so a name "Ann" appears as
			// T3.
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(iconid).Append(",");
			_sb_.Append(teamid).Append(",");
			_sb_.Append("T").Append(teamname.Length).Append(",");
			// Appends the dictionary's ToString result, which for Dictionary is its type name, not
			// its entries.
			_sb_.Append(medals).Append(",");
			_sb_.Append(medalsshow).Append(",");
			_sb_.Append(vipstatus).Append(",");
			_sb_.Append(monthcard).Append(",");
			_sb_.Append(championiconlevel).Append(",");
			// Every field, including the last, is followed by a comma, so the output ends with
			// ",)".
			_sb_.Append(title).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

	}

}
