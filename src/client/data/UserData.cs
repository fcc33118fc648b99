/*
 * Keeps a static most-recently-used list of weapon item ids for the local hero, plus two flags.
 * The last entry is the current weapon and the one before it the previous weapon. ApplyWeapon
 * moves an id to the end. PreviousWeaponId prunes stale ids only after the list has changed. Reset
 * clears all of it.
 */
using UnityEngine;
using com.syvanex.data;
using System.Collections.Generic;


namespace client.data
{
    public class UserData
    {
        static bool isdirty = false;
        static readonly List<int> WeaponUsedIds =
            new List<int>();
        public static bool PreparePreStart = false;
        public static bool LaunchPreFired = false;
        public static void Reset()
        {
            isdirty = false;
            WeaponUsedIds.Clear();
            PreparePreStart = false;
            LaunchPreFired = false;
        }
        /// <summary>
        /// Ids of 0 or below are ignored, and so is the current id. Otherwise the id is removed and
        /// re-appended, so each id appears once: [A,B] after ApplyWeapon(A) becomes [B,A].
        /// </summary>
        public static void ApplyWeapon(int id)
        {
            if (id > 0 & CurrentWeaponId != id)
            {
                isdirty = true;
                WeaponUsedIds.Remove(id);
                WeaponUsedIds.Add(id);
            }
        }

        public static int CurrentWeaponId {
            get {
                return WeaponUsedIds.Count > 0 ? WeaponUsedIds[WeaponUsedIds.Count - 1] : -1;
                }
        }
        /// <summary>
        /// After a change it walks the entries older than the current one. It drops ids no longer
        /// in the hero's equips and launcher ids whose slot clip is below 1. The current id is
        /// never checked, and the dirty flag is cleared even when there is no hero.
        /// </summary>
        public static int PreviousWeaponId {
            get {
                if (WeaponUsedIds.Count > 1)
                {
                    if (isdirty)
                    {
                        isdirty = false;
                        PlayerData player = DataPool.HeroData;
                        if(player!=null)
                        for (int i = WeaponUsedIds.Count - 2; i >= 0; i--)
                        {
                            int id = WeaponUsedIds[i];
                            if (!player.equips.ContainsValue(id))
                            {
                                WeaponUsedIds.RemoveAt(i);
                                continue;
                            }
                            var pos = Judger.GetWeaponPos(id);
                            if (player.GetAmmoInClip(pos) < 1 && Judger.IsLauncher(id))
                            {
                                WeaponUsedIds.RemoveAt(i);
                            }
                        }
                    }
                    return WeaponUsedIds.Count > 1 ? WeaponUsedIds[WeaponUsedIds.Count - 2] : -1;
                }
                return -1;
            }
        }
    }
}
