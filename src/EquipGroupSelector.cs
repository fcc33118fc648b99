/*
 * Hooks a click handler onto every RoleSelectorItem under grid when grid is set. The handler and
 * render have empty bodies, so clicks change nothing on screen.
 */
using UnityEngine;
using com.syvanex.equip;

public class EquipGroupSelector : MonoBehaviour {
    public UIGrid grid;
    public GameObject roleSelectorPrefab;
    public UILabel description; 

    public void Awake()
    {
        if (grid != null) {
            var roleSelectors = grid.GetComponentsInChildren<RoleSelectorItem>();
            foreach(var child in roleSelectors) {
                UIEventListener.Get(child.gameObject).onClick += new UIEventListener.VoidDelegate(displayDescription);
            }
        }
	}

    void displayDescription(GameObject sender) {
    }

    void render() {
    }
}
