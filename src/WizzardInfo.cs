/*
 * Serializable record of an offset, an index, an indicator flag, two ids and a GameObject,
 * editable in the Unity inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class WizzardInfo
{
    public Vector2 offset;
    public int index;

    public WizzardInfo() {}

    #region Copy By Fields in Designer
    public bool useIndicator;
    public int nextId;
    public int textId;
    public GameObject widget;
    #endregion
}   /* End of Class WizzardInfo */
