/// <summary>
/// Numbers shared with the server and the game data. Equip positions are the equipmap slot keys
/// (see com.syvanex.equip.Equip), weapon types the act types numbered as Locomation.WeaponType.
/// </summary>
public static class GlobalEnum
{
    public enum EquipPos
    {
        PrimaryWeapon = 11,
        MinorWeapo = 12,
        Bullet = 21,
        ExtraBullet = 22,
        HELMET = 31,
        SHIRT = 32,
        VEST = 33,
        ARMPIT = 34,
        Grenade = 41,
        Skill = 42,
        Melee = 50,
        Subjoin = 101,
        SubjoinEnd = 110,
    }

    /// <summary>
    /// 1 and 3 are the normal ammo of the main and minor gun, 2 and 4 the shop ammo
    /// (ExpenseData.IsShopType).
    /// </summary>
    public enum AmmoType
    {
        MainUniversal = 1,
        MainExplosive = 2,
        MinorUniversal = 3,
        MinorExplosive = 4,
    }

    public enum EquipID
    {
        Grenader = Consts.LauncherID,
    }

    public enum GameMode
    {
        BIOCHEM = 5,
        BIOCHEMRAND = 6,
        PVEBOSS = 7,
        PVESINGLE = 8,
        BIOCHEMSINGLE = 10,
        PVE = 12,
        WarcraftOnlineHideSeek = 16,
        WarcraftOnlinePeace = 18,
        PZSINGLE = 19,
    }

    public enum GroupId
    {
        SEEK = 1,
        HIDE = 2,
    }

    public enum MapStatus
    {
        Offline = 0,
    }

    public enum SightType
    {
        NONE = -1,
        SIGHT1,
        SIGHT2,
        TELESCOPE,
    }

    /// <summary>
    /// Bomb operations of CsBombOper/ScBombOper: releasing the plant button cancels the planting.
    /// </summary>
    public enum WeaponBomb
    {
        Plant = com.syvanex.gclient.CsBombOper.OPER_ADDING,
        PlantStop = com.syvanex.gclient.CsBombOper.OPER_ADDED,
        PlantInterrupt = com.syvanex.gclient.CsBombOper.OPER_ADDING_CANCEL,
        DeactiveInNoCd = com.syvanex.gclient.CsBombOper.OPER_ADDING_CANCEL,
        DisarmSetup = com.syvanex.gclient.CsBombOper.OPER_REMOVE,
        DisarmFailed = com.syvanex.gclient.CsBombOper.OPER_REMOVE_CANCEL,
        Prepared = com.syvanex.gclient.CsBombOper.OPER_PICKUP,
        UnPrepared = com.syvanex.gclient.CsBombOper.OPER_GIVEUP,
    }

    public enum WeaponType
    {
        ShotgunType = (int)Locomation.WeaponType.ShotGun,
        RifleType = (int)Locomation.WeaponType.LongGun,
        SubmachineType = (int)Locomation.WeaponType.Machine,
        SniperType = (int)Locomation.WeaponType.Snipe,
        PistolType = (int)Locomation.WeaponType.DS,
    }
}
