// Stand-in for the NGUI user-interface plug-in: BetterList<T>, NGUI's growable list with a public buffer and size.
using System;
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
    /// <summary>Backing array; only the first <see cref="size"/> entries are in use.</summary>
    public T[] buffer;

    /// <summary>Number of entries in use.</summary>
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public IEnumerator<T> GetEnumerator()
    {
        if (buffer != null)
        {
            for (int i = 0; i < size; ++i) yield return buffer[i];
        }
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    void AllocateMore()
    {
        T[] newList = (buffer != null) ? new T[Math.Max(buffer.Length << 1, 32)] : new T[32];
        if (buffer != null && size > 0) Array.Copy(buffer, newList, size);
        buffer = newList;
    }

    public void Clear() { size = 0; }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length) AllocateMore();
        buffer[size++] = item;
    }

    public bool Contains(T item)
    {
        if (buffer == null) return false;
        EqualityComparer<T> cmp = EqualityComparer<T>.Default;
        for (int i = 0; i < size; ++i) if (cmp.Equals(buffer[i], item)) return true;
        return false;
    }

    public bool Remove(T item)
    {
        if (buffer != null)
        {
            EqualityComparer<T> cmp = EqualityComparer<T>.Default;
            for (int i = 0; i < size; ++i)
            {
                if (cmp.Equals(buffer[i], item))
                {
                    --size;
                    buffer[i] = default(T);
                    for (int b = i; b < size; ++b) buffer[b] = buffer[b + 1];
                    buffer[size] = default(T);
                    return true;
                }
            }
        }
        return false;
    }

    public void RemoveAt(int index)
    {
        if (buffer != null && index > -1 && index < size)
        {
            --size;
            buffer[index] = default(T);
            for (int b = index; b < size; ++b) buffer[b] = buffer[b + 1];
            buffer[size] = default(T);
        }
    }

    /// <summary>Replaces the contents with the given array (the array becomes the buffer).</summary>
    public void SetBuffer(T[] items)
    {
        buffer = items;
        size = items != null ? items.Length : 0;
    }
}
