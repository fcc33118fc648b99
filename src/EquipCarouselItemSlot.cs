/*
 * Draws one equipment group on a carousel page: a set of weapon pickers, each bound to a fixed
 * position, plus two ammo slots for the guns at positions 11 and 12. Render reads the group for
 * tab from EquipManager and works in three passes. The first pass sets data and text on every
 * picker and ammo slot, the second loads all icons, and the third draws the loaded textures, so
 * icons appear together once loading ends. mainWeaponId and minorWeaponId hold the ammo ids taken
 * from those guns' vipAmmo, or -1 when the position is empty. changeEquip and Reset update a
 * single position without re-reading the group.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using pbr = com.syvanex.data;

public class EquipCarouselItemSlot : MonoBehaviour {
    public EquipPicker[] weaponPickers;
    public GunBulletSlot mainWeaponSlot;
    public GunBulletSlot minorWeaponSlot;
    /// <summary>
    /// -1 means no gun at that position; onBuyBullet ignores clicks while it holds.
    /// </summary>
    int mainWeaponId = -1;
    int minorWeaponId = -1;
    /// <summary>
    /// Group index read by Render and getEquipScore. It is -1 until EquipCarousel assigns it and
    /// again after OnDisable, which RenderDetail treats as nothing to score.
    /// </summary>
    [HideInInspector]
    public int tab = -1;

    public void Awake() {
        foreach (var picker in weaponPickers) {
            UIEventListener.Get(picker.gameObject).onClick += new UIEventListener.VoidDelegate(onPickEquip);
        }
        UIEventListener.Get(mainWeaponSlot.gameObject).onClick += new UIEventListener.VoidDelegate(onBuyBullet);
        UIEventListener.Get(minorWeaponSlot.gameObject).onClick += new UIEventListener.VoidDelegate(onBuyBullet);
    }

    void OnEnable() {
        // Subscribed only while enabled. The removal in OnDisable works with a fresh delegate
        // because delegates compare equal by target and method.
        DepotManager.onPackageChanged += new System.Action<LinkedList<com.syvanex.item.Item>, int>(onBuySuccess);
    }
    void OnDisable() {
        tab = -1;
        DepotManager.onPackageChanged -= new System.Action<LinkedList<com.syvanex.item.Item>, int>(onBuySuccess);
    }

    /// <summary>
    /// The type argument is ignored. Any changed item whose id matches an ammo id refreshes that
    /// slot's count, both slots if both ids match.
    /// </summary>
    void onBuySuccess(LinkedList<com.syvanex.item.Item> items, int type) {
        foreach (var i in items) {
            if (i.id == mainWeaponId) {
                mainWeaponSlot.count.text = i.subcount.ToString();
            }
            if (i.id == minorWeaponId) {
                minorWeaponSlot.count.text = i.subcount.ToString();
            }
        }
    }

    void onBuyBullet(GameObject go) {
        // Any sender other than the main slot is treated as the minor slot.
        int bulletId = (go == mainWeaponSlot.gameObject) ? mainWeaponId : minorWeaponId;
        if (bulletId == -1) {
            return;
        }
        PurChangeBullet bullet = (PurChangeBullet)DialogMgr.Load("BulletPurchase", false);
        if (bullet != null) {
            bullet.SetBulletId(bulletId);
        }
    }

    public EquipManager.EquipScore getEquipScore() {
        return EquipManager.getEquipScore(tab);
    }

    public void recoverDuration() {
        // Only pickers holding data refill their durability bar.
        for (int i = 0; i < weaponPickers.Length; i++) {
            if (weaponPickers[i].valid) {
                weaponPickers[i].RecuverDuration();
            }
        }
    }

    public IEnumerator changeEquip(int position, int id) {
        for (int i = 0; i < weaponPickers.Length; i++) {
            // An unknown id skips the picker and keeps scanning, so no picker is redrawn; the ammo
            // update below still runs for positions 11 and 12.
            if (weaponPickers[i].position == position) {
                pbr.Item equip = GameData.instance.getItem(id);
                if (equip == null) {
                    continue;
                }
                weaponPickers[i].SetDataSource(equip);
                yield return StartCoroutine(weaponPickers[i].Render());
                break;
            }
        }
        
        // Positions 11 and 12 carry the main and minor guns, as in Render, so their ammo slot is
        // rebuilt from the new gun.
        if (position == 11) {
            pbr.Gun equip = GameData.instance.GetGun(id);
            mainWeaponId = equip.vipAmmo;
            yield return StartCoroutine(mainWeaponSlot.Render(mainWeaponId));
        }
        if (position == 12) {
            pbr.Gun equip = GameData.instance.GetGun(id);
            minorWeaponId = equip.vipAmmo;
            yield return StartCoroutine(minorWeaponSlot.Render(minorWeaponId));
        }
    }

    public void Reset (int position) {
        for (int i = 0; i < weaponPickers.Length; i++) {
            if (weaponPickers [i].position == position) {
                // Only the first picker at that position is cleared; the ammo ids are left as they
                // are.
                weaponPickers [i].Reset ();
                break;
            }
        }
    }

    public IEnumerator Render() {
        var equipGroup = EquipManager.GetEquip(tab);
        // Both ids are reset first, so a group without a gun at 11 or 12 passes -1 to that ammo
        // slot.
        mainWeaponId = minorWeaponId = -1;
        for(int i = 0; i < weaponPickers.Length; i++) {
            int equipItem;
            if (equipGroup.equipmap.TryGetValue(weaponPickers[i].position, out equipItem)) {
                if (weaponPickers[i].position == 11) {
                    pbr.Gun equip = GameData.instance.GetGun(equipItem);
                    mainWeaponId = equip.vipAmmo;
                } else if (weaponPickers[i].position == 12) {
                    pbr.Gun equip = GameData.instance.GetGun(equipItem);
                    minorWeaponId = equip.vipAmmo;
                }
                pbr.Item equip1 = GameData.instance.getItem(equipItem);
                weaponPickers[i].SetDataSource(equip1);
                weaponPickers[i].RenderGeneralInfo();
            } else {
                // Positions missing from the group's equipmap show an empty picker.
                weaponPickers[i].Reset();
            }
        }
        mainWeaponSlot.RenderGeneralInfo(mainWeaponId);
        minorWeaponSlot.RenderGeneralInfo(minorWeaponId);
        for (int i = 0; i < weaponPickers.Length; i++) {
            // Pickers at positions absent from the group were reset above; only pickers holding
            // data are loaded and drawn.
            if (weaponPickers[i].data != null) {
                yield return StartCoroutine(weaponPickers[i].PrepareResource());
            }
        }
        yield return StartCoroutine(mainWeaponSlot.PrepareResources(mainWeaponId));
        yield return StartCoroutine(minorWeaponSlot.PrepareResources(minorWeaponId));
        // Drawing starts only after every load above has finished.
        for (int i = 0; i < weaponPickers.Length; i++) {
            if (weaponPickers[i].data != null) {
                weaponPickers[i].RenderPreparedResource();
            }
        }
        mainWeaponSlot.RenderPreparedResources(mainWeaponId);
        minorWeaponSlot.RenderPreparedResources(minorWeaponId);
	}

    /// <summary>
    /// Static, so the same delegate serves every picker and forwards to EquipCarousel.onEquipPick.
    /// </summary>
    static void onPickEquip(GameObject sender) {
        EquipCarousel.onEquipPick(sender);
    }
}
