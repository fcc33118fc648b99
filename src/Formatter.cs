/*
 * Static helpers that turn numbers into display strings (signed percentages, ten-thousand and
 * thousand abbreviations) and strip markup from text. On its first code-filtering call, Filter
 * builds a list of regexes from a TextPool concept string, caches it and reuses it afterwards. The
 * date helpers are marked Obsolete and format server time from CalendarUtil with fixed patterns.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// 格式化工具
/// </summary>
public static class Formatter
{
    /// <summary>
    /// Matches runs of two or more spaces, which Filter collapses to one.
    /// </summary>
    public static readonly Regex WhiteRegex = new Regex("[ ]{2,}");
    public static string[] CodeSeps = new string[] { "_|_" };
    public static readonly Regex EndCode = new Regex("\\[-\\]");
    /// <summary>
    /// Matches a six-digit hex color tag such as [ff8800]; EndCode matches the closing [-].
    /// </summary>
    public static readonly Regex BeginCode = new Regex("\\[[a-fA-F\\d]{6}\\]");
    public static LinkedList<Regex> CodeRegex;
    public static string ToPercent(int num) {
		// Only positive values get a plus sign: 0 gives "0%" and -5 gives "-5%".
		return num > 0 ? string.Format("+{0}%", num) : string.Format ("{0}%", num);
    }


    public static string ToPercentTotal(int num) {
        // Treats num as an offset from 100%, so 25 gives "125%" and -10 gives "90%".
        return string.Format("{0}%", num + 100);
    }

    public static string ToSymbol(int num) {
        return num > 0 ? string.Format("+{0}", num) : string.Format("{0}", num);
    }


    public static string ToMiriade(int num, int basic = 100000000, bool lower = true)
    {
		// Once num reaches basic, it is divided by 10000 with truncation, e.g. 123456789 gives
		// "12345w"; the int overload defaults to lowercase and the long overload to uppercase.
		return num >= basic ? string.Format (lower ? "{0}w" : "{0}W", num / 10000) : string.Format ("{0}", num);
    }
    public static string ToMiriade(long num,long basic, bool lower = false)
    {
        return num >= basic ? string.Format(lower ? "{0}w" : "{0}W", num / 10000L) : string.Format("{0}", num);
    }


    public static string ToThousand(int val, int basic = 1000) {
        // Zero and negative values give an empty string; at or above basic the value is always
        // divided by 1000 and truncated, so 1999 gives "1K".
        if (val < 1) return string.Empty;
		if (val >= basic) return string.Format ("{0}K", val / 1000);
		return val.ToString (System.Globalization.CultureInfo.InvariantCulture);
    }

	public static string Filter(string src, bool fore = false, bool code = false) {
        src = src.Trim();
        if (fore)
        {
            src = WhiteRegex.Replace(src, " ");
            // A dot is inserted into "<a" tags; this runs after space collapsing, so "<   a" has
            // already become "< a" and is caught by the next line.
            src = src.Replace("<a", "<.a");
            src = src.Replace("< a", "<.a");
        }
        if (code)
        {
            // The list is built only once; if the concept string is empty, it stays empty for all
            // later calls.
            if (CodeRegex == null)
            {
                CodeRegex = new LinkedList<Regex>();
                string ConceptCode = TextPool.GetConcept(60001);
                if (!string.IsNullOrEmpty(ConceptCode))
                {
                    // The concept text is split on "_|_", and each non-empty piece becomes one
                    // pattern.
                    string[] tcs = ConceptCode.Split(CodeSeps, StringSplitOptions.None);
                    for (int i = 0; i < tcs.Length; i++)
                    {
                        if (tcs[i].Length > 0)
                        {
                            CodeRegex.AddLast(new Regex(tcs[i]));
                        }
                    }
                }
            }
            foreach (Regex regex1 in CodeRegex)
            {
                src = regex1.Replace(src, string.Empty);
            }
            src = EndCode.Replace(src, string.Empty);
            src = BeginCode.Replace(src, string.Empty);
        }
        // Removes the literal two-character sequence backslash-n, not real newline characters.
        return src.Replace("\\n", string.Empty);
    }
    [Obsolete]
    public static string ToDayDate(this DateTime dt)
    {
        return dt.ToString("yyyy.MM.dd");
    }
    [Obsolete]
    public static string ToHourDate(this DateTime dt)
    {
        return dt.ToString("MM月dd日HH时");
    }
    [Obsolete]
    public static string ToTimeDate(this DateTime dt)
    {
        return dt.ToString("HH时mm分");
    }
    [Obsolete]
    public static string ToDayDate(int desttime)
    {
        return ToDayDate(CalendarUtil.timeToServer(desttime));
    }
    [Obsolete]
    public static string ToHourDate(int desttime)
    {
        return ToHourDate(CalendarUtil.timeToServer(desttime));
    }
    [Obsolete]
    public static string ToTimeDate(int desttime)
    {
        return ToTimeDate(CalendarUtil.timeToServer(desttime));
    }

    public static bool IsPhone(string src)
    {
        return true;
    }
}
