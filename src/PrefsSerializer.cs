/*
 * Reads and writes PlayerPrefs values under keys made from a name, the current server id, and an
 * id or key. Per-id strings are stored as Base64 of their UTF-8 bytes. Per-id ints and the
 * name/key strings are stored unchanged.
 */
using UnityEngine;
using System;
using System.Text;

public class PrefsSerializer {

    public static string GetString(string name, int id, string type) {
        try {
            // A missing key gives an empty string, which decodes to empty. Any decode failure also
            // returns empty, so missing and corrupt values look the same.
            string ob64 = PlayerPrefs.GetString(Identity(name, id, type), string.Empty);
            byte[] bytes = Convert.FromBase64String(ob64);
            return System.Text.Encoding.UTF8.GetString(bytes);
        } catch (Exception) {}
        return string.Empty;
    }

    public static void SetString(string name, int id, string type, string value) {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
        string ob64 = System.Convert.ToBase64String(bytes);
        PlayerPrefs.SetString(Identity(name, id, type), ob64);
    }

    public static string GetString(string name, string key) {
        return PlayerPrefs.GetString(Identity(name, key), string.Empty);
    }

    public static void SetString(string name, string key, string value) {
        PlayerPrefs.SetString(Identity(name, key), value);
    }

    public static int GetInt(string name, int id, string type) {
        return PlayerPrefs.GetInt(Identity(name, id, type), 0);
    }

    public static void SetInt(string name, int id, string type, int value) {
        PlayerPrefs.SetInt(Identity(name, id, type), value);
    }

    public static string Identity(string name, string key) {
        StringBuilder sb = new StringBuilder();
        // Example: ("Notice", "NoticeIds") with server id 2 gives "Notice_2_NoticeIds".
        sb.Append(name).Append("_");
        sb.Append(GsServer.Instance.serverId).Append("_");
        sb.Append(key);
        return sb.ToString();
    }

    public static string Identity(string name, int id, params object[] keys) {
        StringBuilder sb = new StringBuilder();
        // Example: ("Notice", 7, "Name") with server id 2 gives "Notice_2_7_Name"; each extra key
        // adds an underscore and its text.
        sb.Append(name).Append("_");
        sb.Append(GsServer.Instance.serverId).Append("_");
        sb.Append(id);
        foreach (object k in keys) {
            sb.Append("_").Append(k);
        }
        return sb.ToString();
    }

}
