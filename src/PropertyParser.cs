/*
 * Reads key=value lines into a dictionary and offers typed lookups that return NaN, 0 or null when
 * a key is missing or its value does not parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

public class PropertyParser {
    private readonly Dictionary<string, string> values = new Dictionary<string, string>();

    public void Parse(TextReader reader) {
        string line;
        while ((line = reader.ReadLine()) != null) {
            if (string.IsNullOrEmpty(line))
                continue;

            // Splits on every '=', and only the first two pieces are kept, so "a=b=c" stores "b"
            // under "a"; keys and values are not trimmed.
            string[] kv = line.Split('=');
            if (kv.Length < 2)
                continue;
            // Dictionary.Add throws on a key that is already present, so a repeated key stops the
            // parse with an exception.
            values.Add(kv[0], kv[1]);
        }
    }

    public float GetFloat(string key) {
        string value;
        float result;
        // Uses the invariant culture with thousands separators allowed, so "1,234.5" reads as
        // 1234.5.
        if (values.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result)) {
            return result;
        }
        return float.NaN;
    }

    public int GetInt(string key) {
        string value;
        int result;
        // Unlike GetFloat, this uses the current culture and default number styles.
        if (values.TryGetValue(key, out value) && int.TryParse(value, out result)) {
            return result;
        }
        return 0;
    }

    public string GetStr(string key) {
        string value;
        if (values.TryGetValue(key, out value)) {
            return value;
        }
        return null;
    }
}
