/*
 * Scrollable list of the hero's equipped items, built on ListComponent. When the grid reports a
 * new entry dragged into place, GameUIFacade.onSwitchWeapon switches to that item. A Gun_Pick
 * event replaces the entry in the picked slot. Render and UpdateData rebuild the list from
 * PlayerData and scroll to the current weapon position. currentWeaponIndex stops a drag onto the
 * already active entry from switching again.
 */
using UnityEngine;
using System.Collections;

public class SwitchGunListMgr : ListComponent<com.syvanex.data.Item>
{
    private int currentWeaponIndex;

    public override void Awake()
    {
        base.Awake();
        EventManager.AddListener(BattleEvent.Gun_Pick, onPickWeapon);
        grid.dragNewContentAround += OnNewWeaponDragged;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EventManager.RemoveListener(BattleEvent.Gun_Pick, onPickWeapon);
    }

    /// <summary>
    /// The empty override means the base OnDisable body does not run.
    /// </summary>
    public override void OnDisable()
    {
    }

    private void OnNewWeaponDragged(int index)
    {
        if (currentWeaponIndex == index)
        {
            return;
        }
        // Records the index before notifying, so repeated reports for the same entry are ignored.
        currentWeaponIndex = index;
        com.syvanex.data.Item item = mData[index];
        if (GameUIFacade.onSwitchWeapon != null)
            GameUIFacade.onSwitchWeapon(item.id, item.equipPos);
    }

    private void onPickWeapon(GameEvent evt)
    {
        var pick = (client.ItemPick)evt.data;
        // Searches from the end, replaces the first entry whose equipPos matches the pick, and
        // stops. A pick for a slot not in the list is ignored.
        for (int i = mData.size - 1; i >= 0; i--)
        {
            if (mData[i].equipPos == pick.pos)
            {
                com.syvanex.data.Item item = GameData.instance.getItem(pick.id);
                ForceUpdate(i, item);
                return;
            }
        }
    }

    public void Render(client.data.PlayerData playerData)
    {
        mData = playerData.GetEquipList();
        // cachedSize is set before RenderTask runs. RenderPosTask waits for that coroutine before
        // scrolling, because the rows must exist first.
        cachedSize = mData.size;
        StartCoroutine(RenderPosTask(playerData.weaponpos));
    }

    IEnumerator RenderPosTask(int weaponPos)
    {
        yield return StartCoroutine(RenderTask());
        Scrolling(weaponPos);
    }

    public void UpdateData(client.data.PlayerData playerData, int weaponPos)
    {
        BetterList<com.syvanex.data.Item> newData = playerData.GetEquipList();
        int i = 0;
        // Items are compared by index: equal ones are kept and differing ones are redrawn in
        // place. Then extra old rows are removed and extra new items appended. For example, 3 old
        // and 2 new items compare two and drop the third.
        for (; i < mData.size && i < newData.size; i++)
        {
            if (newData[i].Equals(mData[i])) continue;
            ForceUpdate(i, newData[i]);
        }
        while (i < mData.size)
        {
            Remove(mData[i]);
        }
        while (i < newData.size)
        {
            StartCoroutine(AddChild(newData[i++]));
        }
        Scrolling(weaponPos);
    }

    private void Scrolling(int weaponpos)
    {
        for (int i = mData.size - 1; i >= 0; i--)
        {
            if (weaponpos == mData[i].equipPos)
            {
                // Scrolling also records the index, so a drag report that follows for this entry
                // does not switch weapons.
                currentWeaponIndex = i;
                ScrollTo(i);
                break;
            }
        }
    }

    protected override void onSelected(GameObject sender)
    {
        BaseListItem<com.syvanex.data.Item> item = sender.GetComponent<BaseListItem<com.syvanex.data.Item> >();
        selectedItem = item;
        selectedData = selectedItem.data;

        // Selecting any entry stores it on the base selection fields first, then triggers
        // onBulletFill if one is set.
        if (GameUIFacade.onBulletFill != null)
            GameUIFacade.onBulletFill();
    }
}
