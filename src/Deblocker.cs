/*
 * Gates features by player rank: CheckOpen returns true when GameData has no unlock rule for the
 * name or the rule's level is at most UserLevel, else optionally shows prompt 387 with the rule's
 * title and level; UserLevel is 0 without profile data.
 */
using com.syvanex.data;
using com.syvanex.user;

public class Deblocker {
  public const string Shop = "Shop";
  public const string DailyTask = "DailyTask";
  public const string CreateClan = "CreateClan";
  public const string Talent = "Talent";
  public const string Enhance = "Enhance";
  public const string SlotMachine = "SlotMachine";

  public static bool CheckOpen(string name, bool prompt = true) {
    var unlocker = GameData.instance.GetRankUnlock(name);
    if (unlocker == null || unlocker.level <= UserLevel) {
      return true;
    }
    if (prompt) {
      Callboard.Show(387, unlocker.title, unlocker.level);
    }
    return false;
  }

  public static int UserLevel {
    get {
      var property = UserManager.userInfo.pro;
      return property != null ? property.rank : 0;
    }
  }
}
