/*
 * Names the resource prefabs used for pooled effects, UI markers and cameras. Load fetches a
 * subset of them and reserves pool instances in Spawner. GetPrototype resolves a name to its
 * GameObject through AssetLoader, and other code calls it directly for prefabs that are not
 * reserved here. Load should run before these pooled effects are spawned in bulk.
 */
using UnityEngine;

public sealed class ACache
{
	public const string AudioSource = "AudioSource";
	public const string AmmoTrail = "AmmoTrail";
    public const string HolyShield = "HolyShield";
	
    public const string AmmoShell = "AmmoShell";
    public const string Message3D = "Message3D";
    public const string Text3D = "Text3D";

    /// <summary>
    /// The string values are the resource paths that actually get loaded. Renaming a constant is
    /// harmless, but editing a string changes which asset is fetched.
    /// </summary>
    public const string TP_Blood_Head = "BloodSplatEffect";
    public const string TP_Blood_Body = "BloodSplatEffect_Small";
    public const string TP_Bump_Head = "TPS_hithead";

    public const string Hit_Metal = "P_HitMetal";
    public const string Hit_Metal_Big = "P_HitMetal_Big";
    public const string Hit_Metal_Shield = "P_WormBlood";
		
    public const string BulletHole = "BulletHole";
    public const string BulletEffect = "particle_metal";
    public const string BulletEffect2 = "jizhongjingshu02";

    public const string FriendMark = "FriendMark";
    public const string C4Mark = "C4Mark";
    public const string MatrixMark = "Muti_Mark";

    public const string GrenadeWake = "Grenade_Wake";
    public const string CharBorn1 = "CharBorn1";

    public const string Ballistic_1 = "Ballistic_1";
    public const string Ballistic_2 = "Ballistic_2";
    public const string Ballistic_3 = "Ballistic_3";

    public const string MuzzleFlash_1 = "MuzzleFlash_1";
    public const string MuzzleFlash_2 = "MuzzleFlash_2";

    public const string Camera_Tps = "TPSCamera";
    public const string Camera_Free = "FreeCamera";

    public const string AmmoBox = "AmmoBox_01";
    public const string BiochemBox = "BioBox_01";

    public static void Load()
    {
        // Each Reserve call passes its own counts and flag. Changing one entry affects only that
        // prefab's pool.
        var a = GetPrototype(AudioSource);
        Spawner.Reserve(a, 5, false, 8);
		
		var bal1 = GetPrototype(Ballistic_1);
		Spawner.Reserve(bal1, 5, false, 16);
		// The variable bal1 is reused, so Ballistic_1 and Ballistic_3 are reserved with identical
		// arguments.
		bal1 = GetPrototype(Ballistic_3);
		Spawner.Reserve(bal1, 5, false, 16);
		
		var shell = GetPrototype(AmmoShell);
		Spawner.Reserve(shell, 5, true, 5);
		
		var bh = GetPrototype(BulletHole);
		Spawner.Reserve(bh, 10, false, 10);
		
		var be = GetPrototype(BulletEffect);
		Spawner.Reserve(be, 5, false, 5);
		
        var tp_b = GetPrototype(TP_Blood_Head);
        Spawner.Reserve(tp_b, 3, false, 3);

        var tp_b2 = GetPrototype(TP_Blood_Body);
        Spawner.Reserve(tp_b2, 3, false, 3);

        var tp_bh = GetPrototype(TP_Bump_Head);
        Spawner.Reserve(tp_bh, 3, false, 3);

        var holyShield = GetPrototype(HolyShield);
        Spawner.Reserve(holyShield, 3, false, 3);

        var muzzle = GetPrototype(MuzzleFlash_1);
        Spawner.Reserve(muzzle, 3, false, 3);

        var muzzle2 = GetPrototype(MuzzleFlash_2);

        var message = GetPrototype(Message3D);
        // Unlike the other entries, Message3D passes 0 as the last argument.
        Spawner.Reserve(message, 5, false, 0);

        var tips = GetPrototype(Text3D);
        Spawner.Reserve(tips, 8, false, 8);

        var charBorn = GetPrototype(CharBorn1);
        Spawner.Reserve(charBorn, 8, false, 8);
    }

    /// <summary>
    /// Resolves a name through AssetLoader.getResource. AGrenade uses this for GrenadeWake and
    /// instantiates the result directly, without a reserved pool.
    /// </summary>
    public static GameObject GetPrototype(string path)
    { return AssetLoader.getResource<GameObject>(path); }
}
