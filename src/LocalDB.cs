/*
 * Wraps PlayerPrefs as a singleton key-value store keyed by the key's ToString. Ints, floats and
 * strings are stored directly; other values are stored as Base64 text, either of BinaryFormatter
 * output or of a Marshal bean's own bytes.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using com.syvanex.io;

public class LocalDB
{
    public static readonly LocalDB instance = new LocalDB();
    private readonly BinaryFormatter formmater = new BinaryFormatter();
    private readonly MemoryStream stream = new MemoryStream();

    public void Save<K, V>(K key, V v)
    {
        string k = key.ToString();
        // The single MemoryStream is reused by every Save call. Bytes past Position may be left
        // over from an earlier, longer value, so only the first Position bytes are encoded.
        stream.Position = 0;
        formmater.Serialize(stream, v);
        byte[] bytes = stream.GetBuffer();
        int length = (int) stream.Position;
        string value = System.Convert.ToBase64String(bytes, 0, length, Base64FormattingOptions.None);
        UnityEngine.PlayerPrefs.SetString(k, value);
        PlayerPrefs.Save();
    }

    public void SaveBean<K, V>(K key, V v) where V : com.syvanex.io.Marshal {
        var os = new OctetsStream(0);
        v.marshal(os);
        byte[] buffer = os.getBytes();
        int length = os.size();
        string value = Convert.ToBase64String(buffer, 0, length, Base64FormattingOptions.None);
        // Unlike Save, this method and the typed setters do not call PlayerPrefs.Save; call Flush
        // to persist them.
        PlayerPrefs.SetString(key.ToString(), value);
    }

    public void SaveInt<K>(K key, int v) {
        PlayerPrefs.SetInt(key.ToString(), v);
    }

    public void SaveFloat<K>(K key, float v) {
        PlayerPrefs.SetFloat(key.ToString(), v);
    }

    public void SaveString<K>(K key, string v) {
        PlayerPrefs.SetString(key.ToString(), v);
    }

    public void Flush() {
        PlayerPrefs.Save();
    }

    public void Remove<K>(K key) {
        PlayerPrefs.DeleteKey(key.ToString());
    }

    public V Get<K, V>(K key)
    {
        var v = PlayerPrefs.GetString(key.ToString());
        // A missing or empty key yields default(V) instead of throwing.
        if (string.IsNullOrEmpty(v))
            return default(V);
        byte[] buffer = System.Convert.FromBase64String(v);
        var stream = new MemoryStream(buffer);
        try {
            return (V)formmater.Deserialize(stream);
        }
        finally {
            if(stream != null) {
                stream.Dispose();
            }
        }
    }

    public int GetInt<K>(K key) {
        return PlayerPrefs.GetInt(key.ToString());
    }

    public float GetFloat<K>(K key) {
        return PlayerPrefs.GetFloat(key.ToString());
    }

    public string GetString<K>(K key) {
        return PlayerPrefs.GetString(key.ToString());
    }

    /// <summary>
    /// If the key is missing, the caller's v is left as it is; otherwise it is filled in place from
    /// the decoded bytes.
    /// </summary>
    public void GetBeans<K, V>(K key, ref V v) where V : com.syvanex.io.Marshal {
        var value = PlayerPrefs.GetString(key.ToString());
        if(string.IsNullOrEmpty(value)) {
            return;
        }
        byte[] buffer = Convert.FromBase64String(value);
        var stream = new OctetsStream(new Octets(buffer));
        v.unmarshal(stream);
    }
}
