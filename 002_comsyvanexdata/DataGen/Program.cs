// Writes the boot's streaming assets into <output folder>: the files of 002_comsyvanexdata/StreamingAssets as they are,
// but for Text.txt, and three BinaryFormatter files made with the game's own types (assembly Assembly-CSharp):
//   Text       the text table (TextMgr) from Text.txt, one "id<TAB>text" a line
//   ConfigsDE  one table for each com.syvanex.data type the code reads with Config.getCfgData<T>, its lists empty, but for
//              the rows the boot and the log-in need: relive cost 1 and a first hide-and-seek prop (GameData), seven gem
//              tiers (RechargeManager), a part in each name table (the creator's rolled name) and the two default roles,
//              101 and 201, of the role creation and the loading screen (CsRoleMgr)
//   MSerial    the saved components' streams (MarshelableBehaviorManager): none
// Usage: DataGen <repository root> <output folder>
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using com.syvanex.data;

string src = Path.Combine(args[0], "002_comsyvanexdata/StreamingAssets"), dst = args[1];
Directory.CreateDirectory(dst);
foreach (string f in Directory.GetFiles(src).Where(f => Path.GetFileName(f) != "Text.txt"))
    File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), true);

var texts = File.ReadAllLines(Path.Combine(src, "Text.txt")).Select(l => l.Split('\t', 2));
Write("Text", new TextMgr { Text = texts.Select(p => new Text { id = int.Parse(p[0]), content = p[1] }).ToList() });

var tables = Directory.GetFiles(Path.Combine(args[0], "src"), "*.cs", SearchOption.AllDirectories)
    .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"getCfgData<(?:com\.syvanex\.data\.)?(\w+)>").Select(m => m.Groups[1].Value))
    .Distinct().Select(n => typeof(TextMgr).Assembly.GetType("com.syvanex.data." + n)).Where(t => t != null).Select(Make).ToArray();
tables.OfType<CostReliveMgr>().Single().CostRelive.Add(new CostRelive { id = 1 });
tables.OfType<SeekPropMgr>().Single().SeekProp.Add(new SeekProp());
for (int i = 1; i <= 7; i++)
    tables.OfType<RechargeGemMgr>().Single().RechargeGem.Add(new RechargeGem { id = i, rmb = 6 * i, gem = 60 * i });
tables.OfType<PlayerName1Mgr>().Single().PlayerName1.Add(new PlayerName1 { id = 1, name = "Red" });
tables.OfType<PlayerName2Mgr>().Single().PlayerName2.Add(new PlayerName2 { id = 1, name = "Fox" });
foreach (int id in new[] { 101, 201 })
    tables.OfType<RoleMgr>().Single().Role.Add(new Role { id = id, camp = id / 100, fp = "fp" + id, tp = "tp" + id, icon = "role" + id });
Write("ConfigsDE", tables);

Write("MSerial", new Dictionary<int, byte[]>());

void Write(string name, params object[] graphs)
{
    using var file = File.Create(Path.Combine(dst, name));
    foreach (object graph in graphs) new BinaryFormatter().Serialize(file, graph);
}

// A new instance: its IList fields empty lists, its other class-typed fields but strings made the same way.
static object Make(Type type)
{
    object o = Activator.CreateInstance(type);
    foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(IList<>))
            f.SetValue(o, Activator.CreateInstance(typeof(List<>).MakeGenericType(f.FieldType.GetGenericArguments())));
        else if (f.FieldType.IsClass && f.FieldType != typeof(string))
            f.SetValue(o, Make(f.FieldType));
    return o;
}
