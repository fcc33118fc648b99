/*
 * A generic component holding a maxCount setting and a private linked list of T.
 */
using System.Collections.Generic;

using UnityEngine;

public class DynamicContentList <T>: MonoBehaviour
{
    public int maxCount;

    private LinkedList<T> data;

    public void AddChild()
    { 

    }
}
