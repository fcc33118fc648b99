/*
 * Shows the viewed player's loadouts as pages in a DynamicListCarousel, one RoleEquipGroup per
 * page. Render sizes the carousel to the number of loadouts, moves the indicator and the carousel
 * to ViewModal.selectEquip, and draws that page. Swiping to another page stores the new position
 * back in selectEquip and draws that page. ViewSubjoinGroup reads selectEquip to choose which
 * loadout's weapons to use.
 */
using System.Collections;
using com.syvanex.equip;
using UnityEngine;

public class ViewEquipCarousel : MonoBehaviour
{
	private DynamicListCarousel mCarousel;

    private RoleEquipGroup activeGroup;

    private ViewModal viewModal;

    public void Awake()
    {
        viewModal = NGUITools.FindInParents<ViewModal>(gameObject);

        mCarousel = NGUITools.GetInChild<DynamicListCarousel>(gameObject);
        mCarousel.onActivePosition += onActivePosition;
    }

    public IEnumerator Render()
    {
        // One page per loadout; with zero loadouts RenderEquip renders nothing.
        mCarousel.SetItemCount(ViewManager.RoleInfo.equip.Count);
        // The indicator and the active page are set before drawing, so mCarousel.current is the
        // page for selectEquip.
        mCarousel.indicator.setCurrentIndicator(viewModal.selectEquip);

        mCarousel.SetActivePosition(viewModal.selectEquip,false);
        yield return StartCoroutine(RenderEquip(mCarousel.current,viewModal.selectEquip));
    }

    private void onActivePosition(GameObject previous, GameObject selectedItem, int position)
    {
        // selectEquip is shared through the modal. The subjoin items read it the next time they
        // render.
        viewModal.selectEquip = position;
        StartCoroutine(RenderEquip(selectedItem, position));
    }

    private IEnumerator RenderEquip(GameObject selectedItem,int position)
    {
        if (ViewManager.RoleInfo.equip.Count == 0)
            yield break;
        activeGroup = selectedItem.GetComponent<RoleEquipGroup>();
        System.Collections.Generic.List<Equip> equips = ViewManager.RoleInfo.equip;
        // The position is clamped to a valid loadout index. For example, position 5 with 3
        // loadouts draws loadout 2.
        Equip equip = equips[Mathf.Clamp(position, 0, equips.Count - 1)];
        System.Collections.Generic.Dictionary<int, int> partCounts = ViewManager.RoleInfo.partcounts;
        activeGroup.Render(equip,partCounts, viewModal.Loader);
        yield break;
    }
}
