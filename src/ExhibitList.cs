using com.syvanex.data;
using UnityEngine;

public class ExhibitList : ListComponent<ExhibitData>
{
	
}

/// <summary>
/// Names what an exhibition shows: a role or an item, and its id.
/// </summary>
public class ExhibitData
{
	/// <summary>
	/// The type.
	/// </summary>
	public Type type;
	/// <summary>
	/// The identifier.
	/// </summary>
	public int id;
	public enum Type
	{
		Role,
		Item,
	}
}
