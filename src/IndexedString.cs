/*
 * Wraps a string with its hash code as id and converts implicitly to and from string; equality,
 * hashing and ordering all use only id.
 */
using System;

public class IndexedString : IComparable<IndexedString> {
    public readonly int id;
    public readonly string str;

    public IndexedString(string str) {
        this.str = str;
        // A null string throws NullReferenceException here.
        id = str.GetHashCode();
    }

    /// <summary>
    /// The string literal becomes an IndexedString through the implicit operator below.
    /// </summary>
    public static readonly GameEvent Default = new GameEvent("default", string.Empty);

    public bool Equals(IndexedString other) {
        return id == other.id;
    }

    public override int GetHashCode() {
        return id;
    }

    public int CompareTo(IndexedString other) {
        return id.CompareTo(other.id);
    }

    public override bool Equals(object obj) {
                if (object.ReferenceEquals(null, obj)) {
                     return false;
                 }

        return obj is IndexedString && Equals((IndexedString) obj);
    }

    public static implicit operator IndexedString(string str) {
        return new IndexedString(str);
    }

    public static implicit operator string(IndexedString str) {
        return str.str;
    }
}
