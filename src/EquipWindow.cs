/*
 * Window hosting the equipment carousel and its buttons. selectedTab copies every write into
 * CurrentPicker.instance.tab, and the carousel both reads and updates it. While enabled, the
 * window listens to EquipManager events. Changes and removals reach the carousel only for the
 * selected group. A repair selects the repaired group and refills durability bars, and an added
 * group re-renders the whole carousel. RenderTask, the window's render step, delegates to
 * EquipCarousel.Render.
 */
using System.Collections;
using UnityEngine;
using pbr = com.syvanex.equip;

public class EquipWindow : Window {
    public UIButton buyEquipGroup;

    int mSelectTab;
    public GameObject enterDepot;
    public GameObject buyRole;
    public GameObject viewDetail;
    public EquipCarousel mEquipCarousel;
    
    [HideInInspector]
    public int selectedTab {
        get { return mSelectTab; }
        set {
            // Both stores are written together so the depot's picker state follows the window.
            mSelectTab = value;
            CurrentPicker.instance.tab = value;
        }
    }

    public override void Awake() {
        base.Awake();
        UIEventListener.Get(buyEquipGroup.gameObject).onClick += new UIEventListener.VoidDelegate(onBuyGroup);
        UIEventListener.Get (enterDepot).onClick += new UIEventListener.VoidDelegate (onEnterDepot); 
        UIEventListener.Get(buyRole).onClick += new UIEventListener.VoidDelegate(OnBuyRole);
        UIEventListener.Get(viewDetail).onClick += new UIEventListener.VoidDelegate(OnViewDetail);
	}

    void onEnterDepot(GameObject go) {
        DepotWindow w = (DepotWindow)WindowMgr.GetWindow("DepotWindow");
        w.isPickingEquip = false;
        CurrentPicker.instance.equipGroup = 1;
        // Browsing the depot always opens group 1 at position 0 in non-picking mode, whatever
        // selectedTab holds.
        CurrentDepot.ChangeWeaponGroup(1, 0);
        WindowMgr.Show(w, true, false);
    }

    public void OnEnable() {
        EquipManager.onEquipChanged += new System.Action<int, int, int>(onEquipChange);
        EquipManager.onEquipGroupRepaired += new System.Action<int>(onEquipGroupRepair);
        EquipManager.onEquipTabAdded += new System.Action<int>(onequipTabAdded);
        EquipManager.onEquipRemoved += new System.Action<int, int>(onEquipRemoved);
    }

    public override void OnDisable() {
        base.OnDisable();
        // A fresh delegate removes the earlier one because delegates compare equal by target and
        // method.
        EquipManager.onEquipChanged -= new System.Action<int, int, int>(onEquipChange);
        EquipManager.onEquipGroupRepaired -= new System.Action<int>(onEquipGroupRepair);
        EquipManager.onEquipTabAdded -= new System.Action<int>(onequipTabAdded);
        EquipManager.onEquipRemoved -= new System.Action<int, int>(onEquipRemoved);
    }

    void onequipTabAdded(int tab) {
        StartCoroutine(mEquipCarousel.Render());
    }

    void onEquipRemoved(int tab, int pos) {
        if (selectedTab == tab) {
            mEquipCarousel.clearEquip(pos);
        }
    }

    public void Start() {
        // Start runs after Awake and OnEnable, so the first selection is
        // EquipManager.defaultActiveIndex.
        selectedTab = EquipManager.defaultActiveIndex;
    }

    void onEquipChange(int tab, int position, int id) {
        if (!IsPrepared()) { //不能忽略，否则会出现，在没Show之前的一个切换组导致没有正确初始化 
            return;
        }
        // Changes to other groups are ignored here; they are read again when that page is
        // rendered.
        if (tab != selectedTab) {
            return;
        }
        mEquipCarousel.changeEquip(position, id);
    }
    
    void onEquipGroupRepair(int tab) {
        if (!IsPrepared()) {
            return;
        }
        // The selection moves to the repaired group, but only the active page's pickers get their
        // bars refilled.
        selectedTab = tab;
        mEquipCarousel.recoverDuration();
    }

    protected override IEnumerator RenderTask() {
        yield return StartCoroutine(mEquipCarousel.Render());
    }

    void onBuyGroup(GameObject go) {
        // At 10 or more groups, a notice is shown instead of the purchase dialog.
        if (EquipManager.EquipCount >= 10) {
            Callboard.Show(350);
            return;
        }
        DialogMgr.Load("GetEquipBar", false);
    }

    void OnBuyRole(GameObject go) {
        WindowMgr.LoadWindow("BarrackWindow");
    }

    void OnViewDetail(GameObject go) {
        Exhibition.SetType(Exhibition.Type.Group, selectedTab);
        ModalMgr.Load("Exhibition", false);
    }

    public void onRepair() {
        if (selectedTab >= 0) {
            // The cost is read from selectedTab, the same group the repair goes to.
            pbr.Equip equip = EquipManager.GetEquip(selectedTab);
            // Sums the durability missing from each equipped item; for example, maximum 100 and
            // current 60 adds 40. The repair is requested only if UserManager.CanRepair accepts
            // the total.
            int totalCost = 0;
            foreach (var keyValue in equip.equipmap) {
                com.syvanex.item.Item item = DepotManager.GetDynamic(keyValue.Value);
                com.syvanex.data.Item conf = GameData.instance.getItem(item.id);
                totalCost += (conf.durability - item.duration);
            }
            if (UserManager.CanRepair(totalCost)) {
                EquipManager.RepairGroup(selectedTab);
            }
        }
        else {
            // A negative selection shows a notice instead of repairing.
            Callboard.Show(42);
        }
    }
}
