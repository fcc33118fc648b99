/*
 * Holds a serializable chat record of role id, name, vip and rank; Equal matches on id, name and
 * vip only, ignores rank, and calls Equals on name, so the name must not be null.
 */
using System;

[Serializable]
public class ChatBlackRecord
{
	public int roleid;
	public string name;
	public int vip;
	public int rank;

	public bool Equal(int id, string nm, int vp)
	{
		return roleid == id && name.Equals(nm) && vip == vp;
	}

	public override string ToString()
	{
		return string.Format("roleid={0}, name={1}, vip={2}, rank={3}", roleid, name, vip, rank);
	}
}
