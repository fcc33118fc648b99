using System.Collections.Generic;
using client;
using com.syvanex.data;

/// <summary>
/// Builds the spawn data of the offline fights: the hero from the player's own equipment, the
/// robots from their RobotDesc rows. Positions are set afterwards by ClientManager.
/// </summary>
public static class OfflineAssist
{
    /// <summary>
    /// The hero of the robot mode and the tutorial: the equip group and actor chosen in the fight,
    /// else the active group and the default actor of the side. Life and armour are the robot base
    /// values plus the talents and chips, and the role's own bonus.
    /// </summary>
    public static BornData GenerateHero()
    {
        int side = OfflineData.UserSide;
        int group = OfflineData.UserEquipId >= 0 ? OfflineData.UserEquipId : EquipManager.defaultActiveIndex;
        int actorid = OfflineData.UserModelId > 0 ? OfflineData.UserModelId : EquipManager.GetActorid(side);

        BornData born = Hero(side, group, actorid);

        int hp = RobotConsts.HPFull + TalentManager.HPAcc + TalentManager.ChipHPAcc;
        Role role = CsRoleMgr.instance.GetRoleById(actorid);
        if (role != null) hp += role.addHp;
        born.hp = born.hpmax = hp;
        born.ac = born.acmax = RobotConsts.ACFull + TalentManager.ACAcc;

        return VirtualServer.LimitEquip(born);
    }

    /// <summary>
    /// The shooting-range hero: side 1 with the active equip group and plain life, so only the
    /// targets' buffs change it.
    /// </summary>
    public static BornData GenerateRangeHero()
    {
        BornData born = Hero(1, EquipManager.defaultActiveIndex, EquipManager.GetActorid(1));
        born.hp = born.hpmax = RobotConsts.HPFull;
        born.ac = born.acmax = RobotConsts.ACFull;
        return born;
    }

    static BornData Hero(int side, int group, int actorid)
    {
        BornData born = new BornData();
        born.roleid = DataPool.HeroID;
        born.side = side;
        born.actorid = actorid;
        born.stars = 1;
        born.equipmap = (group >= 0 && group < EquipManager.EquipCount) ?
            new Dictionary<int, int>(EquipManager.GetEquip(group).equipmap) : new Dictionary<int, int>();
        born.components = PartWindow.ComponentMap;

        com.syvanex.user.Property user = UserManager.userInfo.pro;
        if (user != null)
        {
            born.name = user.name;
            born.rank = user.rank;
            born.head = user.iconid;
            born.vip = user.vipstatus;
        }
        return born;
    }

    /// <summary>
    /// A robot carries the weapons of its RobotDesc row (0 = none); life and armour grow with its
    /// rank, and its kill score is what killing it is worth.
    /// </summary>
    public static BornData BornRobot(RobotData robot)
    {
        RobotDesc desc = robot.robotDesc;
        BornData born = new BornData();
        born.roleid = robot.roleid;
        born.side = robot.side;
        born.actorid = desc.actorId;
        born.name = desc.name;
        born.rank = desc.rank;
        born.head = desc.head;
        born.stars = desc.killScore;
        born.hp = born.hpmax = RobotConsts.Life(desc.rank);
        born.ac = born.acmax = RobotConsts.AC(desc.rank);
        born.equipmap = new Dictionary<int, int>();
        if (desc.primWeapon > 0) born.equipmap[11] = desc.primWeapon;
        if (desc.viceWeapon > 0) born.equipmap[12] = desc.viceWeapon;
        if (desc.dagger > 0) born.equipmap[50] = desc.dagger;

        return VirtualServer.LimitEquip(born);
    }

    /// <summary>
    /// A random robot row of any difficulty for the side's camp (the in-fight robot option of a
    /// custom fight); 0, the placeholder row, when none fits.
    /// </summary>
    public static int RandomPrototype(int side)
    {
        RobotConfigs configs = RobotConfigs.Instance;
        int difficulty = configs.RandomLevel(RobotConsts.LevelMin, RobotConsts.LevelMax);
        RobotDesc desc = configs.RandomPrototype(difficulty, Converter.Side2Camp(side));
        return desc != null ? desc.id : 0;
    }
}
