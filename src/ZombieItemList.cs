/*
 * After the base list has rendered all rows, selects the first rendered row whose role id equals
 * EquipManager.defaultBiochemactor; with no match, the selection is left as it was.
 */
using com.syvanex.data;

public class ZombieItemList : ListComponent<Role> {
  private bool rendering;

  public override System.Collections.IEnumerator RenderTask() {
    // Waits for the base render to finish so renderedItems holds every row before the search.
    yield return StartCoroutine(base.RenderTask());
    BaseListItem<Role> targetItem = null;
    foreach (var renderedItem in renderedItems) {
      if (renderedItem.data.id == EquipManager.defaultBiochemactor) {
        targetItem = renderedItem;
        break;
      }
    }
    if (targetItem != null) {
      SetSelectedItem(targetItem.data);
    }
  }
}
