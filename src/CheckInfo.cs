/*
 * Bundles a sending GameObject, a boolean flag and an arbitrary payload into one value.
 */
using UnityEngine;

public struct CheckInfo
{
    public GameObject sender;
    public bool check;
    public object data;

    public CheckInfo(GameObject sender, bool check, object data)
    {
        this.sender = sender;
        this.check = check;
        this.data = data;
    }
}
