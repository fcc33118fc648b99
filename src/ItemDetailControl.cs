/*
 * Shows an item's details in one of several detail views, chosen by the item's equip group and
 * position. SetItem updates the level display, picks the view, gives it the item and, when the
 * view changes, activates only that view. Show or ShowByCoroutine then runs the chosen view's
 * Render coroutine. The suit view is found by child name in Awake rather than assigned in the
 * inspector.
 */
using UnityEngine;
using com.syvanex.data;

public class ItemDetailControl : MonoBehaviour 
{
	public EquipLevel eqipLevel;		
	public AmmoDetail ammoDetail;		
	public ArmorDetail armorDetail;		
	public GrenadeDetail grenadeDetail;		
	public GunDetail gunDetail;	
	public KnifeDetail knifeDetail;
	public ThingDetail thingDetail;
	public SubjoinDetail subjoinDetail;
    /// <summary>
    /// Filled from the child named SuitSubjoin in Awake and exposed read-only.
    /// </summary>
    private SuitInfoDetail _suitInfoDetail;		
    public SuitInfoDetail suitDetail { get { return _suitInfoDetail; } }
	DetailComponent<Item> activeDetail;

	public void Awake()
    {
        if (_suitInfoDetail == null)
        {
            _suitInfoDetail = transform.FindChild("SuitSubjoin").GetComponent<SuitInfoDetail>();
            _suitInfoDetail.gameObject.SetActive(true);
        }
    }


	public void Show(Item item)
	{
		SetItem(item);
		
		StartCoroutine(activeDetail.Render());
	}

	public Coroutine ShowByCoroutine(Item item)
	{
		SetItem(item);

		// Returning the coroutine lets a caller yield until the view has rendered.
		return StartCoroutine(activeDetail.Render());
	}
	
	void SetItem(Item item)
	{
		if (eqipLevel != null)
		{
			eqipLevel.SetLevel(item);
		}

		HideCurrentIcon();

		// Subtypes with no equip group of their own fall back to the group stored under key 99.
		EquipGroup group = GameData.instance.getEquipGroup(item.subType) ?? GameData.instance.getEquipGroup(99);
		
		DetailComponent<Item> window = GetDetailWindowByGroupType(group.group, item);
		window.SetDataSource(item);
		
		// Visibility is rewritten only when the chosen view changes; each assigned view ends up
		// active exactly when it is the chosen one.
		if(window != activeDetail)
		{
			activeDetail = window;
			if (ammoDetail != null)
			{
				NGUITools.SetActive(ammoDetail.gameObject, ammoDetail == window);
			}
			if (armorDetail != null)
			{
				NGUITools.SetActive(armorDetail.gameObject, armorDetail == window);
			}
			if (grenadeDetail != null)
			{
				NGUITools.SetActive(grenadeDetail.gameObject, grenadeDetail == window);
			}
			if (gunDetail != null)
			{
				NGUITools.SetActive(gunDetail.gameObject, gunDetail == window);
			}
			if (knifeDetail != null)
			{
				NGUITools.SetActive(knifeDetail.gameObject, knifeDetail == window);
			}
			if (thingDetail != null)
			{
				NGUITools.SetActive(thingDetail.gameObject, thingDetail == window);
			}
			if (subjoinDetail != null)
			{
				NGUITools.SetActive(subjoinDetail.gameObject, subjoinDetail == window);
			}
            if (suitDetail != null)
            {
                NGUITools.SetActive(suitDetail.gameObject, suitDetail == window);
            }
		}
	}
	
	DetailComponent<Item> GetDetailWindowByGroupType(int group, Item item)
	{
		switch (group)
		{
		// Group 4 uses the ammo view for positions 21 and 22, the suit view for a subjoin with a
		// positive suit, the subjoin view for other subjoins and the thing view otherwise;
		// unlisted groups use the knife view for position 50 and the gun view otherwise.
		case 4:
			if (item.equipPos == 21 || item.equipPos == 22)
			{
				return ammoDetail;
			}
			else if (Judger.IsSubjoin(item.equipPos))
			{
				Subjoin subjoin = GameData.instance.GetSubjoin(item.id);
				if (subjoin != null && subjoin.suit > 0)
				{
                    return suitDetail;
				}
				return subjoinDetail;
			}
			return thingDetail;
		case 2:
			return armorDetail;
		case 3:
			return grenadeDetail;
		default:
			if (item.equipPos == 50)
			{
				return knifeDetail;
			}
			return gunDetail;
		}
	}
	
	void HideCurrentIcon()
	{
		if (activeDetail != null)
		{
			if (ammoDetail.gameObject == activeDetail)
			{
				ammoDetail.texture.transform.localScale = Vector3.zero;
			}
			else if (armorDetail.gameObject == activeDetail)
			{
				armorDetail.texture.transform.localScale = Vector3.zero;
			}
			else if (grenadeDetail.gameObject == activeDetail)
			{
				grenadeDetail.texture.transform.localScale = Vector3.zero;
			}
			else if (gunDetail.gameObject == activeDetail)
			{
				gunDetail.texture.transform.localScale = Vector3.zero;
			}
		}
	}
}
