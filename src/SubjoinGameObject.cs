using UnityEngine;

/// <summary>
/// A subjoin object hooked on a role, with the equip position it fills.
/// </summary>
public class SubjoinGameObject
{
    public int pos;
    public GameObject subjoin;
}
