/*
 * Shows a received item with its count and icon, and lets the player equip it at once. Each
 * entry's key is the item id and its value the count. PrepareResources classifies the item by
 * equip position, sets up the prev and next tab arrows and the equip buttons, and loads the icon;
 * Draw then fills in the name and texture. The arrows step curEquipTab through equipment groups or
 * roles, and onEquip applies the item to the chosen one before hiding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class GetItemDialog : BaseRewardDialog<KeyValuePair<int, int>>
{
    public UILabel itemName;
    public UITexture itemTexture;
    public UISprite levelTag;

    private string itemPath;

    private Item item;

    public UIButton next;
    public UIButton prev;
    public GameObject equip;

    public UILabel btnLabel;

    private bool isEquipState = false;
    public UILabel equipLabel;

    /// <summary>
    /// Decides how tabs are counted and what onEquip does. Gun tabs are equipment groups, Subjoin
    /// tabs are roles in actors, and Other has no tabs.
    /// </summary>
    private enum ItemType
    {
        Bullet, Gun, Subjoin, Other
    }

    /// <summary>
    /// Zero-based tab index, reset to 0 in PrepareResources and shown one-based in the label.
    /// </summary>
    private int curEquipTab;

    private ItemType itemType;

    public EquipLevel equipLevel;

    public UILabel leftTime;

    /// <summary>
    /// In Bullet mode, entries map a tab position to a group number.
    /// </summary>
    private readonly List<int> enabledSet = new List<int>();

    //武器附属品选项
    private List<int> actors = new List<int>();

    public UIButton subjoinEquipThis;
    public UIButton subjoinEquipAll;
    public GameObject subjoinEquip;

    public override void Awake()
    {
        base.Awake();

        InitLoader();

        UIEventListener.Get(next.gameObject).onClick += onNextTab;
        UIEventListener.Get(prev.gameObject).onClick += onPrevTab;
        UIEventListener.Get(equip).onClick += onEquip;

        if (btnLabel == null)
        {
            btnLabel = equip.GetComponentInChildren<UILabel>();
        }

        Judger.GetLevelTag(transform, ref levelTag);

        UIEventListener.Get(subjoinEquipThis.gameObject).onClick += onEquip;
        UIEventListener.Get(subjoinEquipAll.gameObject).onClick += onEquipAllSubjoin;
    }

    /// <summary>
    /// 为所有角色装备此附属品
    /// </summary>
    /// <param name="sender"></param>
    private void onEquipAllSubjoin(GameObject sender)
    {
        // Attaches the item to every role in actors, unlike the per-role button.
        for (int i = 0, n = actors.Count; i < n; i++)
        {
            DepotManager.Attach(actors[i], item.equipPos, item.id,true,false);
        }
        DialogMgr.Hide(this, false);
    }

    private void onEquip(GameObject sender)
    {
        // While the beginner guide is showing, the button only closes the dialog and equips
        // nothing.
        if (GreenHandWizzard.instance.isShow())
        {
            DialogMgr.Hide(this, false);
            return;
        }

        // Non-equippable items leave isEquipState false, so the button just closes the dialog.
        if (isEquipState && item != null)
        {
            switch (itemType)
            {
                case ItemType.Bullet:
                    if (curEquipTab >= 0 && curEquipTab < enabledSet.Count)
                    {
                        DepotManager.SetActiveEquip(enabledSet[curEquipTab], item.equipPos, curData.Key);
                    }
                    break;

                case ItemType.Gun:
                    //NOTICE:传过来的curEquipTab，为EquipManager里的真实索引
                    DepotManager.SetActiveEquip(curEquipTab, item.equipPos, curData.Key);
                    break;

                case ItemType.Subjoin:
                    if (curEquipTab >= 0 && curEquipTab < actors.Count)
                    {                        
                        DepotManager.Attach(actors[curEquipTab], item.equipPos, item.id, true,true);                        
                    }                    
                    break;

                default:
                    DepotManager.SetActiveEquip(-1, item.equipPos, curData.Key);
                    break;
            }
        }

        DialogMgr.Hide(this, false);
    }

    /// <summary>
    /// Relies on the next button being disabled on the last tab to keep the index in range. With
    /// three groups, tabs 0, 1 and 2 show labels 1, 2 and 3, and next turns off on tab 2.
    /// </summary>
    private void onNextTab(GameObject sender)
    {
        curEquipTab++;
        prev.isEnabled = true;

        if (itemType == ItemType.Subjoin)
        {
            equipLabel.text = CsRoleMgr.instance.GetRoleById(actors[curEquipTab]).name;
            next.isEnabled = curEquipTab < actors.Count - 1;
        }
        else if (itemType == ItemType.Bullet)
        {
            equipLabel.text = TextPool.Get(204, enabledSet[curEquipTab] + 1);
            next.isEnabled = curEquipTab < enabledSet.Count - 1;
        }
        else
        {
            equipLabel.text = TextPool.Get(204, curEquipTab + 1);
            next.isEnabled = curEquipTab < EquipManager.EquipCount - 1;
        }
    }

    private void onPrevTab(GameObject sender)
    {
        curEquipTab--;
        next.isEnabled = true;
        // Previous turns off on the first tab, mirroring next in onNextTab.
        prev.isEnabled = curEquipTab > 0;

        if (itemType == ItemType.Subjoin)
        {
            equipLabel.text = CsRoleMgr.instance.GetRoleById(actors[curEquipTab]).name;
        }
        else if (itemType == ItemType.Bullet)
        {
            equipLabel.text = TextPool.Get(204, enabledSet[curEquipTab] + 1);
        }
        else
        {
            equipLabel.text = TextPool.Get(204, curEquipTab + 1);
        }
    }

    private void SetEquipState(bool state)
    {
        isEquipState = state;

        // During the beginner guide the label shows text 481 whatever the state; otherwise it
        // shows 205 to equip and 105 for a plain confirm.
        if (GreenHandWizzard.instance.isShow())
        {
            btnLabel.text = TextPool.Get(481);
        }
        else
        {
            btnLabel.text = isEquipState ? TextPool.Get(205) : TextPool.Get(105);
        }
    }

    protected override System.Collections.IEnumerator PrepareResources()
    {
        curEquipTab = 0;

        item = GameData.instance.getItem(curData.Key);

        if (item == null)
        {
            yield break;
        }


        // A count shows as x3 for three copies and is hidden for one.
        if (curData.Value > 1)
        {
            leftTime.gameObject.SetActive(true);
            leftTime.text = "x" + curData.Value;
        }
        else
        {
            leftTime.gameObject.SetActive(false);
        }

        equipLevel.SetLevel(item);

        Judger.SetLevelTag(levelTag, item.levelTag);

        // Equip positions 11, 12 and 50 are treated as guns, whose tabs run over
        // EquipManager.EquipCount groups.
        if (item.equipPos == 11 || item.equipPos == 12 || item.equipPos == 50)
        {
            itemType = ItemType.Gun;

            prev.gameObject.SetActive(true);
            prev.isEnabled = false;
            next.gameObject.SetActive(true);
            next.isEnabled = EquipManager.EquipCount > 1;

            equipLabel.gameObject.SetActive(true);
            equipLabel.text = TextPool.Get(204, 1);

            equip.SetActive(true);
            subjoinEquip.SetActive(false);

            SetEquipState(true);
        }
        else if (Judger.IsSubjoin(item))
        {
            itemType = ItemType.Subjoin;

            actors = EquipManager.Actors;
            prev.gameObject.SetActive(true);
            prev.isEnabled = false;
            next.gameObject.SetActive(true);
            next.isEnabled = actors.Count > 1;

            equipLabel.gameObject.SetActive(true);
            // Needs at least one role in actors, since slot 0 is read at once.
            equipLabel.text = CsRoleMgr.instance.GetRoleById(actors[curEquipTab]).name;

            SetEquipState(true);
            equip.SetActive(false);
            // Subjoins swap the single equip button for the this-role and all-roles pair.
            subjoinEquip.SetActive(true);
        }
        else if (item.equipPos != 21 && item.equipPos != 22 && item.equipPos > 0)
        {
            itemType = ItemType.Other;

            prev.gameObject.SetActive(false);
            next.gameObject.SetActive(false);

            equipLabel.gameObject.SetActive(false);
            SetEquipState(true);
            equip.SetActive(true);
            subjoinEquip.SetActive(false);
        }
        else
        {
            prev.gameObject.SetActive(false);
            next.gameObject.SetActive(false);

            equipLabel.gameObject.SetActive(false);
            SetEquipState(false);
            equip.SetActive(true);
            subjoinEquip.SetActive(false);
        }

        itemPath = GameData.instance.GetIconPath(item);
        AssetLoader winloader = WindowMgr.current.loader;
        // Without a window loader the icon is not loaded here, and Draw reads it as it stands.
        if (winloader != null)
        {
            yield return winloader.Load(itemPath, true, true);
        }
    }

    protected override void Draw()
    {
        // Nothing is drawn when PrepareResources found no item for the id.
        if (item == null)
        {
            return;
        }

        Texture2D texture = AssetLoader.getResource<Texture2D>(itemPath);

        itemName.text = GameData.ItemName(item, DepotManager.GetNewTime(item.id), false);
        itemTexture.mainTexture = texture;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        enabledSet.Clear();
        actors.Clear();
        itemTexture.mainTexture = null;
        Judger.SetLevelTag(levelTag, null);
    }

    public override void OnEnable()
    {
        // Both arrows start disabled; only PrepareResources re-enables them, and only for tabbed
        // item types.
        next.isEnabled = prev.isEnabled = false;
        base.OnEnable();
    }
}
