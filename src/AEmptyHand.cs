/*
 * A melee "empty hand" weapon that can be serialized to an OctetsStream.
 */
using UnityEngine;
using com.syvanex.io;

public class AEmptyHand : AWeapon, IMarshalableBehavior
{
    /// <summary>
    /// A frequency of float.MaxValue removes any fire-rate limit.
    /// </summary>
    public override float ShootFreq { get { return float.MaxValue; } }

    protected override void Synch(int id)
    {
        base.Synch(id);

		actType = 2; // is Melee
        shootType = 1; // is Charge
        fireIndex = 1;
    }

    public const int MarshalId = 1;

    /// <summary>
    /// marshal and unmarshal must use the same field order: id, actType, shootType, then the muzzle
    /// flash type as an int. fireIndex is not carried and is set only by Synch.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        os.marshal(id);
		os.marshal(actType);
        os.marshal(shootType);
        os.marshal((int)muzzleFlashType);
        return os;
    }
    public OctetsStream unmarshal(OctetsStream os)
    {
        id = os.unmarshal_int();
		actType = os.unmarshal_int();
        shootType = os.unmarshal_int();
        muzzleFlashType = (MuzzleFlashType)os.unmarshal_int();
        return os;
    }
}
