// Stand-in for the HTMLEngine rich-text library (namespace HTMLEngine): HtEngine's static defaults and HtColor; nothing is laid out or drawn.
using System.Globalization;

namespace HTMLEngine
{
    /// <summary>Engine-wide defaults used when HTML text is laid out.</summary>
    public static class HtEngine
    {
        public static HtColor DefaultColor { get; set; } = HtColor.white;
        public static string DefaultFontFace { get; set; } = "";
        public static int DefaultFontSize { get; set; } = 14;
        public static string LinkFunctionName { get; set; } = "";
        public static HtColor LinkHoverColor { get; set; } = HtColor.white;
        public static float LinkPressedFactor { get; set; } = 1f;
    }

    /// <summary>An RGBA colour, parsed from "#rgb", "#rrggbb", "#rrggbbaa" or a basic colour name.</summary>
    public struct HtColor
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public HtColor(byte r, byte g, byte b, byte a) { R = r; G = g; B = b; A = a; }

        public static HtColor white => new HtColor(255, 255, 255, 255);
        public static HtColor black => new HtColor(0, 0, 0, 255);

        /// <summary>The colour written in the text; white when it cannot be read.</summary>
        public static HtColor Parse(string text)
        {
            if (string.IsNullOrEmpty(text)) return white;
            string s = text.Trim();
            switch (s.ToLowerInvariant())
            {
                case "white": return white;
                case "black": return black;
                case "red": return new HtColor(255, 0, 0, 255);
                case "green": return new HtColor(0, 128, 0, 255);
                case "blue": return new HtColor(0, 0, 255, 255);
                case "yellow": return new HtColor(255, 255, 0, 255);
            }
            if (s.StartsWith("#")) s = s.Substring(1);
            if (s.Length == 3) s = new string(new[] { s[0], s[0], s[1], s[1], s[2], s[2] });
            uint v;
            if ((s.Length != 6 && s.Length != 8) || !uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v)) return white;
            if (s.Length == 6) v = (v << 8) | 0xFF;
            return new HtColor((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
        }
    }
}
