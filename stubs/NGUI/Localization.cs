// Stand-in for the NGUI user-interface plug-in: Localization, the key-to-text table of the current language.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
    static Localization mInstance;

    /// <summary>The scene's Localization, created on a new object if there is none.</summary>
    public static Localization instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = Object.FindObjectOfType(typeof(Localization)) as Localization;
                if (mInstance == null)
                {
                    GameObject go = new GameObject("_Localization");
                    DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<Localization>();
                }
            }
            return mInstance;
        }
    }

    /// <summary>Language files ("key = value" per line), named after their language.</summary>
    public TextAsset[] languages;

    Dictionary<string, string> mDictionary = new Dictionary<string, string>();
    string mLanguage;

    /// <summary>Name of the loaded language; setting it loads the matching entry of <see cref="languages"/>.</summary>
    public string currentLanguage
    {
        get { return mLanguage; }
        set
        {
            if (mLanguage == value) return;
            if (string.IsNullOrEmpty(value))
            {
                mLanguage = value;
                mDictionary.Clear();
                return;
            }
            if (languages != null)
            {
                for (int i = 0; i < languages.Length; ++i)
                {
                    TextAsset asset = languages[i];
                    if (asset != null && asset.name == value)
                    {
                        Load(asset);
                        return;
                    }
                }
            }
        }
    }

    void Load(TextAsset asset)
    {
        mLanguage = asset.name;
        PlayerPrefs.SetString("Language", mLanguage);
        mDictionary.Clear();
        string text = asset.bytes != null ? System.Text.Encoding.UTF8.GetString(asset.bytes) : "";
        foreach (string raw in text.Split('\n'))
        {
            string line = raw.TrimEnd('\r');
            if (line.Length == 0 || line.StartsWith("//")) continue;
            int eq = line.IndexOf('=');
            if (eq < 0) continue;
            string key = line.Substring(0, eq).Trim();
            string val = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
            mDictionary[key] = val;
        }
    }
}
