/*
 * Holds two id-to-string tables, loaded from text config and concept config, and formats their
 * entries on request. Get and GetConcept return the raw entry when no arguments are given, and
 * otherwise use it as a composite format string. A missing id gives an empty string, or the
 * arguments joined together. IsLoaded turns true once any text entry exists.
 */
using System.Collections.Generic;
using System.Text;
using com.syvanex.data;

public static class TextPool
{
	private static string specialNumber;
	public static string SpecialNumber { get { return specialNumber; } }

    /// <summary>
    /// Gets a value indicating whether data is loaded.
    /// </summary>
    /// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
    public static bool IsLoaded
    {
        get { return textMap.Count > 0; }
    }

    private static readonly Dictionary<int, string> textMap = new Dictionary<int, string>();
    private static readonly Dictionary<int, string> concepts = new Dictionary<int, string>();

	public static string Get(int id, params object[] paras)
    {
        // With no arguments the text bypasses formatting, so literal braces in an entry survive.
        return paras.Length == 0 ? GetString(textMap, id, true) : GetString(textMap, id, false, paras);
    }

    public static string GetConcept(int id, params object[] paras)
    {
        return paras.Length == 0 ? GetString(concepts, id, true) : GetString(concepts, id, false, paras);
    }

	/// <summary> 预缓存 </summary>
	public static void PreCache(int id, ref System.Text.StringBuilder str)
    {
		string result;
        if (textMap.TryGetValue(id, out result))
        {
            str.Append(result);
        }
    }

	public static void Load(TextMgr textMgr)
	{
        foreach (Text item in textMgr.Text)
        {
            // Entries are added or overwritten by id without clearing, so a reload keeps ids that
            // are absent from the new data.
            textMap[item.id] = item.content;
        }
		// The indexer throws KeyNotFoundException if the loaded text has no entry 2026.
		specialNumber = textMap[2026];
	}

    public static void Load(ConceptMgr conceptMgr)
    {
        foreach (Concept item in conceptMgr.Concept)
        {
            concepts[item.id] = item.name;
        }
    }

    private static string GetString(Dictionary<int, string> src, int id, bool raw, params object[] paras)
    {
        string result;
        StringBuilder sb = new StringBuilder();
        if (src.TryGetValue(id, out result))
        {
            if (raw)
            {
                sb.Append(result);
            }
            else
            {
                sb.AppendFormat(result, paras);
            }
        }
        else if (!raw)
        {
            // With no entry, the arguments are concatenated; for example, Get(id, 3, "x") gives
            // "3x".
            foreach (var para in paras)
            {
                sb.Append(para);
            }
        }
        return sb.ToString();
    }

    private static string noRank = string.Empty;

	public static string NoRank
    {
        get
        {
            // Cached on first read. If the entry is missing or empty, the lookup repeats on every
            // read.
            if (string.IsNullOrEmpty(noRank))
            {
                noRank = Get(723);
            }
            return noRank;
        }
    }

}
