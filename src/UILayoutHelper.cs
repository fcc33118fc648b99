/*
 * Lays out the active direct children in a row or a column, ordered by name, and keeps each
 * child's z. DoLayout must be called to apply it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class UILayoutHelper : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }
    public int cellWidth;

    public int cellHeight;

    public int offsetX;

    public int offsetY;

    public Arrangement arrangement;

    public int spacing = 10;

    /// <summary>
    /// Name-based comparison function for use with Array.Sort().
    /// </summary>
    public static int SortByName(Transform a, Transform b)
    {
        return string.CompareOrdinal(a.name, b.name);
    }

    public void DoLayout()
    {
        var children = new List<Transform>();

        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);

            if (t && NGUITools.GetActive(t.gameObject))
            {
                children.Add(t);
            }
        }

        // The comparison is ordinal, so Item10 sorts before Item2.
        children.Sort(SortByName);

        for (var i = 0; i < children.Count; i++)
        {
            Transform tran = children[i];
            var z = tran.localPosition.z;
            // Example: horizontal with offsetX 0, cellWidth 100 and spacing 10 puts the children
            // at x 5, 115 and 225. A vertical layout steps downward from offsetY the same way.
            tran.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(offsetX + cellWidth * i + (i + 0.5f) * spacing, offsetY, z)
                : new Vector3(offsetX, offsetY - cellHeight * i - (i + 0.5f) * spacing, z);
        }
    }
}
