using System;

public static class GunVerification
{
    /// <summary>
    /// Returns 0 for an unknown gun id; the other overload never returns 0.
    /// </summary>
    public static int GunCode(int gunid)
    {
        com.syvanex.data.Gun gun = GameData.instance.GetGun(gunid);
        return gun != null ? GunCode(gun) : 0;
    }

    /// <summary>
    /// Reinterprets the float's bit pattern as an int.
    /// </summary>
    public static int FloatToIntBits(float f) { return BitConverter.ToInt32(BitConverter.GetBytes(f), 0);}
    public static int GunCode(com.syvanex.data.Gun gun)
    {
        // Combines stat bit patterns: (shootSpeed + drawSpeed<<3) ^ speedDown, plus
        // maxDistributionStand * penetration, plus effectiveRange<<10. Overflow wraps.
        int code = (FloatToIntBits(gun.shootSpeed) + (FloatToIntBits(gun.drawSpeed) << 3) ^ FloatToIntBits(gun.speedDown)) + 
            FloatToIntBits(gun.maxDistributionStand) * gun.penetration + (gun.effectiveRange << 10);
        return code == 0 ? 1 : code;
    }
}
