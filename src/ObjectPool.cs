/*
 * Process-wide pool of reusable objects, with one CycleList cache per type, reached through the
 * static instance. Alloc hands out a cached object when the type's cache holds any and otherwise
 * constructs a new one; it creates the type's cache on the first Alloc for that type. Release
 * appends returned objects to a type's cache, so a cache that keeps them exists only after that
 * type has been allocated once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool
{
    public static readonly ObjectPool instance = new ObjectPool();
    private static readonly Type[] CreatorArgTypes = new Type[] { };
    private static readonly object[] CreationArgs = new object[] { };

    const int defaultCacheSize = 10;
    public Dictionary<Type, CycleList<object>> pool = new Dictionary<Type, CycleList<object>>();


    /// <summary>
    /// cacheSize only sets the capacity of a cache created here; it is ignored once the type
    /// already has a cache.
    /// </summary>
    public T Alloc<T>(int cacheSize = defaultCacheSize) where T : class, new()
    {
        CycleList<object> cache;
        if (pool.TryGetValue(typeof(T), out cache))
        {
            if (cache.Count > 0)
            {
                var alloc = cache[0];
                cache.PeekFirst();
                return (T)alloc;
            }
        }
        else
        {
            cache = new CycleList<object>(cacheSize);
            pool[typeof(T)] = cache;
        }

        return new T();
    }

    public object Alloc(Type t, int cacheSize = defaultCacheSize)
    {
        CycleList<object> cache;
        if (pool.TryGetValue(t, out cache))
        {
            if (cache.Count > 0)
            {
                var alloc = cache[0];
                cache.PeekFirst();
                return alloc;
            }
        }
        else
        {
            cache = new CycleList<object>(cacheSize);
            pool[t] = cache;
        }

        // This looks up a public constructor with no parameters. For a type without one, when its
        // cache is empty, the result is null.
        var c = t.GetConstructor(CreatorArgTypes);
        if (c == null)
        {
            return null;
        }
        return c.Invoke(CreationArgs);
    }

    public void Release<T>(T v) where T : class, new()
    {
        CycleList<object> cache;
        // The cache is keyed by the static type T, not by the runtime type of v.
        if (!pool.TryGetValue(typeof(T), out cache))
        {
            cache = new CycleList<object>(defaultCacheSize);
        }

        cache.Append(v);
    }

    public void Release<T>(List<T> v) where T : class, new()
    {
        CycleList<object> cache;
        var n = v.Count;
        if (!pool.TryGetValue(typeof(T), out cache))
        {
            // A new cache gets the larger of 10 and the list length as its capacity, so 25 items
            // give 25.
            cache = new CycleList<object>(defaultCacheSize > n ? defaultCacheSize : n);
        }

        for (int i = 0; i < n; i++)
        {
            cache.Append(v[i]);
        }
    }
}
