using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using com.syvanex.data;
using Xunit;

// The boot's first step: the "Text" asset is a BinaryFormatter graph of TextMgr, loaded into TextPool.
public class TextTableTests
{
    [Fact]
    public void TextAssetLoadsIntoThePool()
    {
        var mgr = new TextMgr { Text = new List<Text> {
            new Text { id = 2026, content = "8" }, new Text { id = 540, content = "Gold {0}" } } };
        var stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, mgr);
        stream.Position = 0;

        TextPool.Load((TextMgr)new BinaryFormatter().Deserialize(stream));

        Assert.Equal("Gold {0}", TextPool.Get(540));
        Assert.Equal("Gold 7", TextPool.Get(540, 7));
        Assert.Equal("8", TextPool.SpecialNumber);
        Assert.Equal("", TextPool.Get(99999));
    }

    // key=value text (PropertyParser): a header line without '=' is skipped, and dotted decimals read the same on a
    // device whose locale writes a decimal comma.
    [Fact]
    public void PropertiesSkipAHeaderLineAndReadDottedDecimalsInAnyLocale()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var parser = new PropertyParser();
            parser.Parse(new StringReader("[speeds]\nrun=1.5\nlevel=3"));
            Assert.Equal(1.5f, parser.GetFloat("run"));
            Assert.Equal(3, parser.GetInt("level"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
