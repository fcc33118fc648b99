/*
 * Shows one subjoin slot for EquipManager.purchasingActor. When filled it shows the item name,
 * icon, time left and suit markers, and when empty it shows a caption. RenderTask fills the slot
 * from an item id and records the item's equip position, which a click passes to DepotWindow.
 * OnEnable hides the suit markers and OnDisable clears the icon and time text, so a reused slot
 * starts blank.
 */
using System;
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class DecorationItem : MonoBehaviour
{
	public enum  Type
	{
		Cell1,
		Cell2,
		Cell3,
		Cell4,
	}
    public Type             type;
    public UITexture        texture;
	public UILabel          title;
    public UILabel          remainTime;
	public GameObject       suit;
	public GameObject suitEffect;

	/// <summary>
	/// Stays -1 while the slot is empty and is set from item.equipPos in RenderTask.
	/// </summary>
	private int subjoinPos=-1;

    public void Awake()
	{
		UIEventListener.Get(gameObject).onClick	+= OnClicked;
	}

    String Title
    {
        get
        {
            switch (type)
            {
                case Type.Cell1:
                    return TextPool.GetConcept(99);
                case Type.Cell2:
                    return TextPool.GetConcept(100);
                case Type.Cell3:
                    return TextPool.GetConcept(101);
                case Type.Cell4:
                    return TextPool.GetConcept(102);
                default:
                    return string.Empty;
            }
        }
    }

	public void OnEnable()
	{
		if (suit != null) { suit.SetActive(false); }
		if (suitEffect != null) { suitEffect.SetActive(false); }
	}

	/// <summary>
	/// Each of these checks ends the click: no actor, camp 3, or an actor that is not owned (the
	/// last two show a notice). If no subjoin items remain after filtering, the shop dialog opens
	/// instead of the depot.
	/// </summary>
	private void OnClicked(GameObject go)
	{
		Role actor = EquipManager.purchasingActor;
		if (actor == null) return;

		if (actor.camp == 3) {
			Callboard.Show(588);
			return;
		}

		if (!EquipManager.IsOwnedActor(actor.id)) {
			Callboard.Show(507);
			return;
		}

		CurrentDepot.InitSubjoinGroup(EquipGroupID.Subjoin);
		if (CurrentDepot.filteredItems.Count == 0)
		{
			CurrentPicker.instance.equipGroup = EquipGroupID.Subjoin;
			DialogMgr.Load("GoShop");
			return;
		}

		// If the window cannot be found, the click does nothing.
		DepotWindow depot=(DepotWindow)WindowMgr.GetWindow("DepotWindow");
		if (depot != null) {
			depot.isPickingEquip		= true;
			depot.isShowDecoration		= true;
			depot.subjoinPos			= subjoinPos;
			WindowMgr.LoadWindow("DepotWindow");
		}
	}
	public void OnDisable()
	{
		this.texture.mainTexture = null;
		this.remainTime.text  = null;
	}

	public IEnumerator RenderTask(int itemid, int textid)
	{
		Item item = GameData.instance.getItem(itemid);
		com.syvanex.item.Item gitem = DepotManager.GetDynamic(itemid);
		Subjoin subjoin = GameData.instance.GetSubjoin(itemid);
		// Decorations passes -1 for unused slots, which fails these lookups and resets the slot to
		// its caption.
		if (item == null || gitem == null || subjoin == null)
		{
			this.texture.mainTexture = null;
			this.remainTime.text =  null;
			title.text = Title;
			subjoinPos = -1;
			if (suit != null) { suit.SetActive (false); }
			yield break;
		}
		if (suit != null) { suit.SetActive (subjoin.suit > 0); }

		yield return 0;

		SubJoinData subjoinData = DepotManager.GetSubjoinData (EquipManager.purchasingActor.id);

		// The effect turns on only when the actor's suit id equals this item's suit, and it is
		// turned off only in OnEnable.
		if (suitEffect != null && subjoinData != null && subjoinData.SuitEffectInfo != null) {
			if (subjoinData.SuitInfo.id == subjoin.suit) {
				suitEffect.SetActive (true);
			}
		}
		title.text = item.name;
		subjoinPos= item.equipPos;

		// Only timed items (maxTime above zero) show the time left.
		if (item.maxTime > 0)
		{
            remainTime.text = TextPool.Get(textid, ActivityManager.FormatLeftTime(gitem.desttime));
		}
		else
		{
			remainTime.text =  string.Empty;
		}

		String path = GameData.instance.GetIconPath(item);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path, true);

		this.texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
}
