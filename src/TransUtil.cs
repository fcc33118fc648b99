/*
 * Depth-first search below root for a descendant with the given name. Each child is checked, then
 * its whole subtree, before the next sibling. Root itself is never matched, and null means no
 * match.
 */
using UnityEngine;

internal static class TransUtil
{
    public static Transform FindChildrenRecursive(this Transform root, string name)
    {
        foreach (Transform child in root)
        {
            if (child.name == name) return child;

            var childTrans = FindChildrenRecursive(child, name);
            if (childTrans != null) return childTrans;
        }
        return null;
    }
}
