/*
 * Ranking window with a billboard list: choosing a billboard shows the sub-panel named by its data
 * and highlights that item. The chosen billboard persists across re-renders of this window and is
 * cleared when WindowMgr reports a window change. Each render then restores it, or falls back to
 * the first billboard.
 */
using System.Collections;

using com.syvanex.data;
using UnityEngine;

public class RankingWindow : SubPanelWindow {
    public BillboardItemMgr billboards;
    BaseRankingPanel baseRankPanel;
    BaseListItem<Billboard> selectedItem;
    Billboard selectedData;

    public override void Awake() {
        base.Awake();
        // Auto-select is off so that RenderTask alone decides which billboard is selected after
        // loading.
        billboards.autoSelectFirst = false;
        billboards.skipAnim = true;
        billboards.onItemSelected += OnBillboardSelected;
    }

    public void OnEnable() {
        WindowMgr.onWindowChanged += OnWindowChanged;        
    }

    public override void OnDisable() {
        WindowMgr.onWindowChanged -= OnWindowChanged;
        base.OnDisable();
    }

    void OnWindowChanged(Window w) {
        selectedData = null;
    }

    void OnBillboardSelected(BaseListItem<Billboard> baseListItem) {
        // The old highlight is always removed. The panel switch and the new highlight happen only
        // when the list reports both a selected item and its data.
        Select(selectedItem, false);
        selectedData = baseListItem.data;
        if (billboards.selectedItem != null && billboards.selectedData != null) {
            ShowSubPanel(billboards.selectedData.panel);
            selectedItem = billboards.selectedItem;
            Select(selectedItem, true);
        }
    }

    /// <summary>
    /// Only BillboardItem instances carry a highlight; null or other item types are ignored through
    /// the as-cast.
    /// </summary>
    static void Select(BaseListItem<Billboard> item, bool selected) {
        var billboardItem = item as BillboardItem;
        if (billboardItem != null) {
            billboardItem.SetSelected(selected);
        }
    }

    protected override void OnCurrentPanelChanged() {
        baseRankPanel = currentPanel.GetComponent<BaseRankingPanel>();
    }

    public BaseRankingPanel rankingPanel {
        get { return baseRankPanel; }
    }

    protected override IEnumerator RenderTask() {
        billboards.SetDataSouce(GameData.instance.LstBillboard);
        yield return StartCoroutine(billboards.RenderTask());
        if (selectedData == null) {
            // Requires LstBillboard to have at least one entry.
            selectedData = GameData.instance.LstBillboard[0];
        }
        billboards.SetSelectedItem(selectedData);
    }
}
