/*
 * Zombie choice window. OnEnable starts the countdown from Status.PrepareRemainTime, fills the
 * role list once from CsRoleMgr.instance.zombies and renders it, which preselects the default
 * role. Choosing an owned role while the choice is not locked reports it through
 * GameUIFacade.onActor and moves the highlight to that row. The start button locks the choice in
 * client.DataPool and calls GameUIFacade.onEnter.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class ZombieSelectWindow : Window {
  public UIButton start;
  public CountTimer timer;
  public ZombieItemList zombieList;
  public UnityEngine.Transform highlight;

  private BaseListItem<Role> selectedItem;
  private readonly List<Role> roles = new List<Role>();


  public override void Awake() {
    base.Awake();
    UIEventListener.Get(start.gameObject).onClick += OnStartClicked;
    zombieList.onItemSelected += OnZombieSelected;
    highlight.gameObject.SetActive(false);
    var c = (UnityEngine.BoxCollider)start.collider;
    if (c != null) {
      // Sets the start button's hit area to 220 by 64 when its collider is a BoxCollider.
      c.size = new UnityEngine.Vector3(220, 64, 1);
    }
  }

  private void OnStartClicked(UnityEngine.GameObject go) {
    client.DataPool.ActorLocked = true;
    if (GameUIFacade.onEnter != null) {
      GameUIFacade.onEnter();
    }
  }

  private void OnZombieSelected(BaseListItem<Role> item) {
    if (zombieList.selectedItem != null) {
      // When the choice is locked or the role is not owned, the list is put back on the earlier
      // choice; with no earlier choice, nothing is reverted.
      if (client.DataPool.ActorLocked || !EquipManager.Contain(zombieList.selectedItem.data.id)) {
        if (selectedItem != null) {
          zombieList.SetSelectedItem(selectedItem.data);
        }
        return;
      }
      selectedItem = item;
      if (GameUIFacade.onActor != null) {
        GameUIFacade.onActor(zombieList.selectedItem.data.id);
      }
      highlight.gameObject.SetActive(true);
      // Grid position plus row position places the highlight on the chosen row, moved 2 units
      // toward negative z.
      highlight.localPosition = zombieList.grid.transform.localPosition +
                                selectedItem.transform.localPosition +
                                2 * UnityEngine.Vector3.back;
    }
  }

  public void OnEnable() {
    timer.Setup(Status.PrepareRemainTime, 0);
    // Cleared on each enable, so a locked or unowned pick in a new session has no earlier choice
    // to go back to.
    selectedItem = null;
    // Filled only while empty, so later changes to CsRoleMgr's zombie list are not picked up.
    if (roles.Count < 1) {
      roles.Clear();
      foreach (var role in CsRoleMgr.instance.zombies) {
        roles.Add(role);
      }
    }
    zombieList.SetDataSouce(roles);
    StartCoroutine(zombieList.RenderTask());
  }

  public override void OnDisable() {
    base.OnDisable();
    highlight.gameObject.SetActive(false);
  }
}
