/*
 * Drives a carousel of equipment groups inside EquipWindow. Awake finds the parent window and the
 * child DynamicListCarousel and subscribes to its position changes. Render sizes the carousel to
 * EquipManager.EquipCount, moves it to the window's selectedTab and draws that page. Swiping to
 * another page writes the new position back into selectedTab and draws that page the same way. The
 * page drawn last is kept in activeSlot, and changeEquip, recoverDuration and clearEquip act on
 * it. Each of those three does nothing until a page has been drawn.
 */
using System.Collections;
using UnityEngine;
using pbr = com.syvanex.equip;

public class EquipCarousel : MonoBehaviour {
    
    DynamicListCarousel mCarousel;
    public UILabel score; // 评分
    EquipWindow equipWindow;
    EquipCarouselItemSlot activeSlot;

	public void Awake() {
        equipWindow = NGUITools.FindInParents<EquipWindow>(gameObject);
        mCarousel = NGUITools.GetInChild<DynamicListCarousel>(gameObject);
        mCarousel.onActivePosition += onActivePosition;
    }

    public IEnumerator Render() {
        mCarousel.SetItemCount(EquipManager.EquipCount);
        mCarousel.indicator.setCurrentIndicator(equipWindow.selectedTab);
        mCarousel.SetActivePosition(equipWindow.selectedTab, false);
        // Assigning the value to itself runs the setter, which also copies the tab into
        // CurrentPicker.instance.tab.
        equipWindow.selectedTab = equipWindow.selectedTab;
        yield return StartCoroutine(RenderEquip(mCarousel.current, equipWindow.selectedTab));
    }

    void onActivePosition(GameObject previous, GameObject selectedItem, int position) {
        equipWindow.selectedTab = position;
        StartCoroutine(RenderEquip(selectedItem, position));
    }

    IEnumerator RenderEquip(GameObject selectedItem, int position) {
        activeSlot = selectedItem.GetComponent<EquipCarouselItemSlot>();
        activeSlot.tab = position;
        yield return StartCoroutine(activeSlot.Render());
        yield return StartCoroutine(RenderDetail(activeSlot));
        // The window's rendering flag is cleared only after both the page and its score are drawn.
        equipWindow.IsRendering = false;
    }

    public void changeEquip(int position, int id) {
        if (activeSlot != null) {
            StartCoroutine(activeSlot.changeEquip(position, id));
            // Runs alongside changeEquip rather than after it. The score comes from
            // EquipManager.getEquipScore(tab), not from the pickers being redrawn.
            StartCoroutine(RenderDetail(activeSlot));
        }
    }

    public void recoverDuration() {
        if (activeSlot != null) {
            activeSlot.recoverDuration();
        }
    }

    public void clearEquip(int position) {
        if (activeSlot != null) {
            activeSlot.Reset(position);
        }
    }

    IEnumerator RenderDetail(EquipCarouselItemSlot itemSlot) {
        // A tab of -1 means the slot was never assigned a group or was disabled since, so the
        // score label keeps its previous text.
        if (itemSlot.tab < 0) {
            yield break;
        }
        var scoreVal = itemSlot.getEquipScore();
        score.text = TextPool.Get(174, new object[] { scoreVal.score });
    }

    public static void onEquipPick(GameObject sender) {
        EquipPicker picker = sender.GetComponent<EquipPicker>();
        CurrentPicker.instance.position = picker.position;
        CurrentPicker.instance.equipGroup = picker.group;
        CurrentDepot.InitializeWeaponGroup(CurrentPicker.instance.equipGroup, CurrentPicker.instance.position);
        // When the depot holds nothing for this group and position, the shop dialog opens instead
        // of the depot.
        if (CurrentDepot.filteredItems.Count == 0) {
            DialogMgr.Load("GoShop", false);
        }
        else {
            DepotWindow w = (DepotWindow)WindowMgr.GetWindow("DepotWindow");
            w.isPickingEquip = true;
            WindowMgr.Show(w, true, false);
        }
    }
}
