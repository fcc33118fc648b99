/*
 * Tracks which parts are mounted on each gun and drives the part window. A static gunMap from gun
 * id to mounted part ids is rebuilt or edited by the OnProcess packet handlers and read by the
 * static query helpers. The window instance registers itself in s_instance while enabled, so
 * handlers update visuals, sounds and effects only when it is open on the same GunId. Refresh runs
 * gun info, slot views and the inventory list in sequence, and the slot pass depends on slotCount
 * set by the gun pass. marshal and unmarshal store the UI references in a ResourceHolder and write
 * array lengths and window flags to the stream in matching order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.item;
using com.syvanex.io;
using Item = com.syvanex.data.Item;

public class PartWindow:Window, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
	public const int MarshalId = 46;
	
	private static PartWindow s_instance;
	
	public UILabel gunLevelLabel;
	public UILabel gunNameLabel;
	public UITexture gunTex;
	public UISprite gunMarkSpr;
	public UIEventListener allInfoBtn;
	public UIEventListener helpBtn;
	public UITexture[] partTexs;
	public UISprite[] partLevelSprs;
	public UILabel[] partLabels;
	public UISprite[] partRedPointSprs;
	public EffectCharger[] addPartEffs;
	public EffectCharger[] removePartEffs;
	public EffectCharger[] upgradePartEffs;
	public EffectCharger combinePartEff;
	private ParticleSystem combinePartPs;
	
	private UISprite gunLevelBg;
	public PartList partList;
	
	/// <summary>
	/// Shared by every instance and the static helpers. The lists stored are the packet objects'
	/// own lists, with ids of zero or less stripped on arrival.
	/// </summary>
	private static readonly Dictionary<int, List<int>> gunMap =new Dictionary<int, List<int>>();
	/// <summary>
	/// The gun being displayed; handlers compare packet gun ids against it before touching the
	/// view.
	/// </summary>
	[HideInInspector] public int GunId = 0;
	
	/// <summary>
	/// The first text read from the dialog label is kept as the format template, because each later
	/// use overwrites that label with the formatted result.
	/// </summary>
	private string addTipLabelText;
	private string partTipLabelText;
	/// <summary>
	/// Written by RefreshGunInfo and read by RefreshGunPartsInfo to decide how many slot frames to
	/// show.
	/// </summary>
	private int slotCount;
	/// <summary>
	/// Part in the last clicked slot; the quick-combine handler upgrades this id and deducts four
	/// copies of it.
	/// </summary>
	private int curPartId;
	
	/// <summary>
	/// Builds a new dictionary, but its value lists are the same objects held in gunMap, so editing
	/// a list also changes the map.
	/// </summary>
	public static Dictionary<int, List<int>> ComponentMap {
		get
		{
			var ret = new Dictionary<int, List<int>>();
			foreach(var kv in gunMap)
				ret[kv.Key] = kv.Value;
			return ret;
		}
	}
	
	private static List<int> emptyList = new List<int>();
	
	/// <summary>
	/// Returns the stored list itself, or the shared empty list for an unknown gun, so callers
	/// should treat the result as read-only.
	/// </summary>
	public static List<int> GetGunParts(int gunId)
	{
		List<int> ret;
		return gunMap.TryGetValue(gunId, out ret) ? ret : emptyList;
	}
	
	/// <summary>
	/// Set from an outgoing transform request and consumed by the matching server reply.
	/// </summary>
	private static int gunIdTransformFrom = 0;
	private static int gunIdTransformTo = 0;
	
	/// <summary>
	/// Only one slot effect plays at a time; starting another stops this one first.
	/// </summary>
	private EffectCharger lastEff;
	
	private void PlayEffect(EffectCharger eff)
	{
		if(lastEff != null)
			EffectCharger.Changed(lastEff, false, true);
		lastEff = eff;
		EffectCharger.Changed(eff, true, true);
	}
	
	private void ClearEffect()
	{
		if(lastEff != null)
			EffectCharger.Changed(lastEff, false, true);
	}
	
	/// <summary>
	/// The closure captures partPos but looks up gunMap on each click, so it always sees the
	/// current parts of the current GunId. Empty slots ignore the click. A missing part config
	/// falls back to level name 0, and a missing item config falls back to empty name and info.
	/// </summary>
	private void SetPartEvent(int partPos)
	{
		UIEventListener.VoidDelegate cb = delegate(GameObject go) {
			if(partList.DisableHit)
				return;
			List<int> partIds = null;
			if(gunMap != null)
				gunMap.TryGetValue(GunId, out partIds);
			if(partIds != null && partPos < partIds.Count && partIds[partPos] > 0)
			{
				curPartId = partIds[partPos];
				Item itemCfg;
				if(!GameData.instance.itemMap.TryGetValue(curPartId, out itemCfg))
					Debug.LogWarning("not found partId(" + curPartId +") in itemMap");
				Componet partCfg;
				if(!GameData.instance.partMap.TryGetValue(curPartId, out partCfg))
					Debug.LogWarning("not found partId(" + curPartId +") in partMap");
				PartDialog dlg = DialogMgr.queueDialog("PartDialog", false) as PartDialog;
				if(dlg != null)
				{
					dlg.gunId = GunId;
					dlg.partPos = partPos;
					partTipLabelText = partTipLabelText ?? dlg.partTipLabel.text;
					dlg.partTipLabel.text = string.Format(partTipLabelText, itemCfg != null ? itemCfg.name : string.Empty, PartItem.LEVEL_NAMES[partCfg != null ? partCfg.level : 0], itemCfg != null ? itemCfg.info : string.Empty);
					dlg.RefreshButton();
				}
			}
		};
		partTexs[partPos].transform.parent.GetComponent<UIEventListener>().onClick += cb;
	}
	
	/// <summary>
	/// Unknown parts report kind 0, so two unknown ids count as the same kind in CanAddPart.
	/// </summary>
	private static int GetPartKind(int partId)
	{
		Componet partCfg;
		if(!GameData.instance.partMap.TryGetValue(partId, out partCfg))
		{
			Debug.LogWarning("not found partId(" + partId +") in partMap");
			return 0;
		}
		return partCfg.kind;
	}
	
	/// <summary>
	/// Returns null when the part may be mounted. It returns an empty string when the gun is not
	/// configured, a full-slots message when mounted parts already fill item slot (e.g. 3 of 3),
	/// and a duplicate message when any mounted part shares the new part's kind.
	/// </summary>
	public static string CanAddPart(int gunId, int partId)
	{
		List<int> partIds = null;
		int partCount = gunMap != null && gunMap.TryGetValue(gunId, out partIds) ? partIds.Count : 0;
		Item itemCfg;
		if(!GameData.instance.itemMap.TryGetValue(gunId, out itemCfg))
		{
			Debug.LogError("not found gunId(" + gunId + ") in itemMap");
			return string.Empty;
		}
		if(partCount >= itemCfg.slot)
			return TextPool.Get(838);
		if(partIds != null)
		{
			var kind = GetPartKind(partId);
			foreach(var thePartId in partIds)
			{
				if(GetPartKind(thePartId) == kind)
					return TextPool.Get(839);
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns null when the slot's part can be upgraded in place. This requires a part at pos, a
	/// part config, a next-level entry keyed kind*100+level+1 (kind 2 level 1 looks up 203), and at
	/// least 4 copies of the same part in the depot.
	/// </summary>
	public static string CanQuickCombinePart(int gunId, int pos)
	{
		List<int> partIds = null;
		if(gunMap != null)
			gunMap.TryGetValue(gunId, out partIds);
		if(partIds == null || pos >= partIds.Count || partIds[pos] <= 0)
			return TextPool.Get(849);
		Componet partCfg;
		GameData.instance.partMap.TryGetValue(partIds[pos], out partCfg);
		if(partCfg == null)
			return TextPool.Get(849);
		if(!GameData.instance.partKindMap.ContainsKey(partCfg.kind * 100 + partCfg.level + 1))
			return TextPool.Get(843);
		com.syvanex.item.Item item;
		if(!DepotManager.packageItems.TryGetValue(partIds[pos], out item) || item.subcount < 4)
			return TextPool.Get(844);
		return null;
	}
	
	/// <summary>
	/// True as soon as any depot item that is a part has 5 or more copies.
	/// </summary>
	public static bool CanCombineAnyPart()
	{
		foreach(var item in DepotManager.packageItems.Values)
		{
			if(GameData.instance.partMap.ContainsKey(item.id) && item.subcount >= 5)
				return true;
		}
		return false;
	}
	
	public IEnumerator Refresh()
	{
		// Waits one frame, then runs each step to completion before the next, because the slot
		// pass needs slotCount from RefreshGunInfo.
		yield return null;
		yield return StartCoroutine(RefreshGunInfo());
		yield return StartCoroutine(RefreshGunPartsInfo());
		yield return StartCoroutine(RefreshPartList());
	}
	
	public override void Awake()
	{
		base.Awake();
		childWindow = true;
		// gunLevelBg is not an inspector field; it is found by this child path, so renaming that
		// hierarchy breaks it.
		gunLevelBg = transform.FindChild("anchor/left/gunLevel/gunLevelBg").GetComponent<UISprite>();
		var scale = new Vector3(130f, 55f, 1f);
		for(int i = 0; i < partTexs.Length; ++i)
			partTexs[i].transform.localScale = scale;
	}
	
	void Start()
	{
		// The charger is switched on before the particle system lookup, and combinePartPs can
		// still be null, which the quick-combine handler checks.
		EffectCharger.Changed(combinePartEff, true, true);
		combinePartPs = combinePartEff.GetComponentInChildren<ParticleSystem>();
		partList.onClickItem = delegate(PartItem pi) {
			PartAddDialog dlg = DialogMgr.queueDialog("PartAddDialog", false) as PartAddDialog;
			if(dlg != null)
			{
				dlg.gunId = GunId;
				dlg.partId = pi.ItemCfg.id;
				addTipLabelText = addTipLabelText ?? dlg.addTipLabel.text;
				// Inventory clicks open the add dialog, formatting its label from the cached
				// template.
				dlg.addTipLabel.text = string.Format(addTipLabelText, pi.ItemCfg.name, PartItem.LEVEL_NAMES[pi.PartCfg.level], pi.ItemCfg.info);
			}
		};
		// Slot logic assumes exactly five slots; every per-slot array needs at least five entries.
		for(int i = 0; i < 5; ++i)
			SetPartEvent(i);
		allInfoBtn.onClick += delegate(GameObject go) {
			DialogMgr.queueDialog("PartAllInfoDialog", false);
		};
		helpBtn.onClick += delegate(GameObject go) {
			HelpDialog.Help(HelpDialog.Type.Part);
		};
	}
	
	/// <summary>
	/// Replaces the whole map. Ids are removed from the back so RemoveAt does not skip entries, and
	/// a gun id repeated in one packet makes Dictionary.Add throw.
	/// </summary>
	public static void OnProcess(ScAllGunParts p)
	{
		gunMap.Clear();
		foreach(var gunPart in p.guns)
		{
			for(int i = gunPart.partids.Count - 1; i >= 0; --i)
			{
				if(gunPart.partids[i] <= 0)
					gunPart.partids.RemoveAt(i);
			}
			gunMap.Add(gunPart.gunid, gunPart.partids);
		}
	}
	
	public static void OnProcess(ScOneGunParts p)
	{
		Debug.Log("ScOneGunParts");
		if(gunMap == null)
			return;
		for(int i = p.parts.partids.Count - 1; i >= 0; --i)
		{
			if(p.parts.partids[i] <= 0)
				p.parts.partids.RemoveAt(i);
		}
		// Replaces only this gun's list, then redraws the slots if the window shows that gun.
		gunMap[p.parts.gunid] = p.parts.partids;
		if(s_instance != null && p.parts.gunid == s_instance.GunId)
			s_instance.StartCoroutine(s_instance.RefreshGunPartsInfo());
	}
	
	public static void OnProcess(ScAddPart p)
	{	
		if(gunMap == null)
			return;
		List<int> partIds;
		if(!gunMap.TryGetValue(p.gunid, out partIds))
			gunMap.Add(p.gunid, partIds = new List<int>());
		// The new part lands at index Count-1, which selects both the slot view to fill and the
		// add effect to play.
		partIds.Add(p.partid);
		if(s_instance != null && s_instance.GunId == p.gunid)
		{
			s_instance.StartCoroutine(s_instance.AddPartView(partIds.Count - 1, p.partid));
			// Adjusts the inventory list entry for this part by -1.
			s_instance.partList.AppendParts(p.partid, -1);
			AudioTools.PlayAudio(152, false, false);
			s_instance.PlayEffect(s_instance.addPartEffs[partIds.Count - 1]);
		}
		string partName, partLevel;
		GameData.instance.GetPartNameLevel(p.partid, out partName, out partLevel);
		Callboard.Show(846, partName, partLevel);
	}
	
	public static void OnProcess(ScExtractPart p)
	{
		if(gunMap == null)
			return;
		// The indexer throws if the gun has no entry, and pos must be a valid index.
		List<int> partIds = gunMap[p.gunid];
		int partId = partIds[p.pos];
		partIds.RemoveAt(p.pos);
		if(s_instance != null && s_instance.GunId == p.gunid)
		{
			// Removal shifts later parts down one slot, so all slots are redrawn, not only pos.
			s_instance.StartCoroutine(s_instance.RefreshGunPartsInfo());
			
			// The extracted part goes back into the inventory list with +1; a destroyed part does
			// not.
			s_instance.partList.AppendParts(partId, 1);
			AudioTools.PlayAudio(50, false, false);
			s_instance.PlayEffect(s_instance.removePartEffs[p.pos]);
		}
		string partName, partLevel;
		GameData.instance.GetPartNameLevel(partId, out partName, out partLevel);
		Callboard.Show(847, partName, partLevel);
	}
	
	public static void OnProcess(ScDestroyPart p)
	{
		if(gunMap == null)
			return;
		List<int> partIds = gunMap[p.gunid];
		
		int partId = partIds[p.pos];
		partIds.RemoveAt(p.pos);
		if(s_instance != null && s_instance.GunId == p.gunid)
		{
			s_instance.StartCoroutine(s_instance.RefreshGunPartsInfo());
			AudioTools.PlayAudio(50, false, false);
			s_instance.PlayEffect(s_instance.removePartEffs[p.pos]);
		}
		string partName, partLevel;
		GameData.instance.GetPartNameLevel(partId, out partName, out partLevel);
		Callboard.Show(848, partName, partLevel);
	}
	
	public static void OnProcess(CsTransform p)
	{
		gunIdTransformFrom = p.gunid;
		gunIdTransformTo = p.newgunid;
	}
	
	/// <summary>
	/// Applies only when the reply matches the pending request. The new gun id receives the same
	/// list object as the old one, and the old entry stays in the map.
	/// </summary>
	public static void OnProcess(ScTransform p)
	{
		if(gunIdTransformTo == p.newgunid)
		{
			if(gunMap != null && gunMap.ContainsKey(gunIdTransformFrom))
				gunMap[gunIdTransformTo] = gunMap[gunIdTransformFrom];
			gunIdTransformFrom = 0;
			gunIdTransformTo = 0;
		}
	}

	public static void OnProcess(ScQuickCombinePart p)
	{
		// gunMap is edited only when the window is open on this gun, because the upgraded id comes
		// from curPartId.
		if(s_instance != null && s_instance.GunId == p.gunid && gunMap != null)
		{
			int targetPartId = GameData.instance.GetCombinedPartId(s_instance.curPartId);
			gunMap[p.gunid][p.pos] = targetPartId;
			// Four copies are deducted, matching the minimum checked in CanQuickCombinePart.
			s_instance.partList.AppendParts(s_instance.curPartId, -4);
			s_instance.StartCoroutine(s_instance.RefreshGunInfo());
			s_instance.StartCoroutine(s_instance.RefreshGunPartsInfo());
			string partName, partLevel;
			GameData.instance.GetPartNameLevel(targetPartId, out partName, out partLevel);
			s_instance.PlayEffect(s_instance.upgradePartEffs[p.pos]);
			if(s_instance.combinePartPs != null)
			{
				AudioTools.PlayAudio(55, false, false);
				s_instance.combinePartPs.Play();
			}
			Callboard.Show(845, 1, partName, partLevel);
		}
	}
	
	/// <summary>
	/// Both outputs are 0 for an unconfigured gun or a gun with no entry.
	/// </summary>
	public static void GetGunPartSlot(int gunId, out int slotCount, out int partCount)
	{
		slotCount = partCount = 0;
		Item itemCfg;
		if(GameData.instance.itemMap.TryGetValue(gunId, out itemCfg))
			slotCount = itemCfg.slot;
		List<int> partIds;
		if(gunMap != null && gunMap.TryGetValue(gunId, out partIds))
			partCount = partIds.Count;
	}
	
	/// <summary>
	/// True when the gun has a free slot and the depot holds at least one copy of any part; part
	/// kind is not checked here, unlike CanAddPart.
	/// </summary>
	public static bool CanGunAddPart(int gunId)
	{
		if(gunMap != null)
		{
			List<int> partIds;
			int partCount = gunMap.TryGetValue(gunId, out partIds) ? partIds.Count : 0;
			Item itemCfg;
			if(GameData.instance.itemMap.TryGetValue(gunId, out itemCfg) && partCount < itemCfg.slot)
			{
				foreach(var kv in DepotManager.packageItems)
				{
					if(GameData.instance.partMap.ContainsKey(kv.Key) && kv.Value.subcount > 0)
						return true;
				}
			}
		}
		return false;
	}
	
	void OnEnable()
	{
		s_instance = this;
		// Slot frames start hidden, and RefreshGunPartsInfo shows only the first slotCount of
		// them.
		addPartEffs[0].gameObject.SetActive(false);
		for(int i = 0; i < 5; ++i)
		{
			partTexs[i].transform.parent.gameObject.SetActive(false);
		}
		StartCoroutine(Refresh());
	}

	/// <summary>
	/// Clears every slot view, the inventory list and the running effect, then unregisters the
	/// instance so handlers stop touching this view.
	/// </summary>
	public override void OnDisable()
	{
		base.OnDisable();
		for(int i = 0; i < 5; ++i)
		{
			RemovePartView(i);
			partTexs[i].transform.parent.gameObject.SetActive(false);
		}
		partList.ClearAllParts();
		ClearEffect();
		s_instance = null;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		s_instance = null;
	}
	
	private void RemovePartView(int pos)
	{
		partTexs[pos].mainTexture = null;
		partTexs[pos].gameObject.SetActive(false);
		partLevelSprs[pos].spriteName = string.Empty;
		partLevelSprs[pos].gameObject.SetActive(false);
		partLabels[pos].text = string.Empty;
		partLabels[pos].gameObject.SetActive(false);
		partRedPointSprs[pos].gameObject.SetActive(false);
	}
	
	/// <summary>
	/// A part id of zero or less clears the slot instead. Otherwise the icon is loaded before the
	/// slot is shown, and the red point appears when quick combine is possible there.
	/// </summary>
	private IEnumerator AddPartView(int pos, int partId)
	{
		if(partId <= 0)
		{
			RemovePartView(pos);
			yield break;
		}
		Item itemCfg;
		if(!GameData.instance.itemMap.TryGetValue(partId, out itemCfg))
			Debug.LogWarning("not found partId(" + partId +") in itemMap");
		Componet partCfg;
		if(!GameData.instance.partMap.TryGetValue(partId, out partCfg))
			Debug.LogWarning("not found partId(" + partId +") in partMap");
		
		if(itemCfg != null)
		{
			string path = "UI/Images/Icon/Item/" + itemCfg.spriteName;
			yield return loader.Load(path);
			partTexs[pos].mainTexture = AssetLoader.getResource<Texture2D>(path);
		} else {
			partTexs[pos].mainTexture = null;
		}
		partTexs[pos].gameObject.SetActive(true);
		partLevelSprs[pos].spriteName = PartItem.LEVEL_SPR_NAMES[partCfg != null ? partCfg.level : 0];
		partLevelSprs[pos].gameObject.SetActive(true);
		partLabels[pos].text = itemCfg != null ? itemCfg.name : string.Empty;
		partLabels[pos].gameObject.SetActive(true);
		partRedPointSprs[pos].gameObject.SetActive(CanQuickCombinePart(GunId, pos) == null);
	}
	
	private IEnumerator RefreshGunInfo()
	{
		Item itemCfg;
		// GunId 0 stops silently; on failure slotCount keeps its previous value.
		if(!GameData.instance.itemMap.TryGetValue(GunId, out itemCfg))
		{
			if(GunId > 0)
				Debug.LogError("not found gunId(" + GunId +") in itemMap");
			yield break;
		}
		EquipLevel.SetLevel(gunLevelLabel, gunLevelBg, itemCfg.star, itemCfg.rarity > 0);
		gunNameLabel.text = itemCfg.name;
		string path = "UI/Images/Icon/Item/" + itemCfg.spriteName;
		yield return loader.Load(path);
		gunTex.mainTexture = AssetLoader.getResource<Texture2D>(path);
		// An empty levelTag hides the mark sprite.
		gunMarkSpr.gameObject.SetActive(itemCfg.levelTag.Length > 0);
		gunMarkSpr.spriteName = itemCfg.levelTag;
		slotCount = itemCfg.slot;
	}
	
	/// <summary>
	/// Example: slotCount 3 with parts [a, b] fills slots 0 and 1, clears slot 2, and hides frames
	/// 3 and 4.
	/// </summary>
	private IEnumerator RefreshGunPartsInfo()
	{
		List<int> partIds = null;
		if(gunMap != null)
			gunMap.TryGetValue(GunId, out partIds);
		for(int i = 0; i < 5; ++i)
		{
			partTexs[i].transform.parent.gameObject.SetActive(i < slotCount);
			if(partIds != null && i < partIds.Count && partIds[i] > 0)
				yield return StartCoroutine(AddPartView(i, partIds[i]));
			else if(i < slotCount)
				RemovePartView(i);
		}
	}
	
	private IEnumerator RefreshPartList()
	{
		// Parallel lists: every depot item that is a part, paired with its subcount, including
		// zero counts.
		var partIds = new List<int>();
		var counts = new List<int>();
		foreach(var kv in DepotManager.packageItems)
		{
			if(GameData.instance.partMap.ContainsKey(kv.Key))
			{
				partIds.Add(kv.Key);
				counts.Add(kv.Value.subcount);
			}
		}
		partList.SetParts(partIds, counts);
		yield return partList.Refresh();
	}
	
	/// <summary>
	/// Static version for other views: fills caller-supplied arrays of five slot objects, icons and
	/// red points for any gun without using instance state.
	/// </summary>
	public static IEnumerator RefreshPartList(AssetLoader loader, int gunId, GameObject[] parts, UITexture[] partTexes, UISprite[] redPointSprs)
	{
		foreach(var go in parts)
			go.SetActive(false);
		Item itemCfg;
		if(!GameData.instance.itemMap.TryGetValue(gunId, out itemCfg))
		{
			if(gunId > 0)
				Debug.LogError("not found gunId(" + gunId +") in itemMap");
			yield break;
		}
		List<int> partIds = null;
		if(gunMap != null)
			gunMap.TryGetValue(gunId, out partIds);
		int slotCount = itemCfg.slot;
		for(int i = 0; i < 5; ++i)
		{
			partTexes[i].mainTexture = null;
			redPointSprs[i].gameObject.SetActive(false);
			if(i < slotCount)
				parts[i].SetActive(true);
			if(partIds != null && i < partIds.Count && partIds[i] > 0)
			{
				int partId = partIds[i];
				// itemCfg is reused here for the part, so the gun's config is no longer available
				// after the first mounted part.
				if(!GameData.instance.itemMap.TryGetValue(partId, out itemCfg))
					Debug.LogWarning("not found partId(" + partId +") in itemMap");
				Componet partCfg;
				if(!GameData.instance.partMap.TryGetValue(partId, out partCfg))
					Debug.LogWarning("not found partId(" + partId +") in partMap");
				if(itemCfg != null)
				{
					string path = "UI/Images/Icon/Item/" + itemCfg.spriteName;
					yield return loader.Load(path);
					partTexes[i].mainTexture = AssetLoader.getResource<Texture2D>(path);
				}
				partTexes[i].gameObject.SetActive(true);
				if(CanQuickCombinePart(gunId, i) == null)
					redPointSprs[i].gameObject.SetActive(true);
			}
		}
	}
	
	public OctetsStream marshal(OctetsStream os)
	{
		var gr = GetComponent<ResourceHolder>();
		if (gr == null) gr = gameObject.AddComponent<ResourceHolder>();
		int bi = 0;
		// The 8 covers the six single references written first plus combinePartEff and partList at
		// the end.
		int count = 8;
		count += (partTexs != null) ? partTexs.Length : 0;
		count += (partLevelSprs != null) ? partLevelSprs.Length : 0;
		count += (partLabels != null) ? partLabels.Length : 0;
		count += (partRedPointSprs != null) ? partRedPointSprs.Length : 0;
		count += (addPartEffs != null) ? addPartEffs.Length : 0;
		count += (removePartEffs != null) ? removePartEffs.Length : 0;
		count += (upgradePartEffs != null) ? upgradePartEffs.Length : 0;
		gr.holdedResource = new UnityEngine.Object[count];
		gr.holdedResource[bi++] = gunLevelLabel;
		gr.holdedResource[bi++] = gunNameLabel;
		gr.holdedResource[bi++] = gunTex;
		gr.holdedResource[bi++] = gunMarkSpr;
		gr.holdedResource[bi++] = allInfoBtn;
		gr.holdedResource[bi++] = helpBtn;
		count = (partTexs != null) ? partTexs.Length : 0;
		// Each array's length goes to the stream so unmarshal can rebuild arrays of the same size
		// from the flat holder array.
		os.marshal(count);
		for(int i = 0; i < count; ++i)
			gr.holdedResource[bi++] = partTexs[i];
		count = (partLevelSprs != null) ? partLevelSprs.Length : 0;
		os.marshal(count);
		for(int i = 0; i < count; ++i)
			gr.holdedResource[bi++] = partLevelSprs[i];
		count = (partLabels != null) ? partLabels.Length : 0;
		os.marshal(count);
		for(int i = 0; i < count; ++i)
			gr.holdedResource[bi++] = partLabels[i];
		count = (partRedPointSprs != null) ? partRedPointSprs.Length : 0;
		os.marshal(count);
		for(int i = 0; i < count; ++i)
			gr.holdedResource[bi++] = partRedPointSprs[i];
		count = (addPartEffs != null) ? addPartEffs.Length : 0;
		os.marshal(count);
		for(int i = 0; i < count; ++i)
			gr.holdedResource[bi++] = addPartEffs[i];
		count = (removePartEffs != null) ? removePartEffs.Length : 0;
		os.marshal(count);
		for(int i = 0; i < count; ++i)
			gr.holdedResource[bi++] = removePartEffs[i];
		count = (upgradePartEffs != null) ? upgradePartEffs.Length : 0;
		os.marshal(count);
		for(int i = 0; i < count; ++i)
			gr.holdedResource[bi++] = upgradePartEffs[i];
		gr.holdedResource[bi++] = combinePartEff;
		gr.holdedResource[bi++] = partList != null ? partList.gameObject : null;
		// The window flags are written after all the lengths; unmarshal reads them in the same
		// order and types, with navigation read back as a string.
		os.marshal(ignoreHistory);
		os.marshal(childWindow);
		os.marshal(fullScreen);
		os.marshal(inStore);
		os.marshal(navigation);
		os.marshal(noFooter);
		return os;	
	}
	
	public OctetsStream unmarshal(OctetsStream os)
	{
		var gr = GetComponent<ResourceHolder>();
		// Without a holder nothing is read, so the stream position is left unchanged.
		if(gr == null)
			return os;
		int bi = 0;
		gunLevelLabel = (UILabel)gr.holdedResource[bi++];
		gunNameLabel = (UILabel)gr.holdedResource[bi++];
		gunTex = (UITexture)gr.holdedResource[bi++];
		gunMarkSpr = (UISprite)gr.holdedResource[bi++];
		allInfoBtn = (UIEventListener)gr.holdedResource[bi++];
		helpBtn = (UIEventListener)gr.holdedResource[bi++];
		int count = os.unmarshal_int();
		partTexs = new UITexture[count];
		for(int i = 0; i < count; ++i)
			partTexs[i] = (UITexture)gr.holdedResource[bi++];
		count = os.unmarshal_int();
		partLevelSprs = new UISprite[count];
		for(int i = 0; i < count; ++i)
			partLevelSprs[i] = (UISprite)gr.holdedResource[bi++];
		count = os.unmarshal_int();
		partLabels = new UILabel[count];
		for(int i = 0; i < count; ++i)
			partLabels[i] = (UILabel)gr.holdedResource[bi++];
		count = os.unmarshal_int();
		partRedPointSprs = new UISprite[count];
		for(int i = 0; i < count; ++i)
			partRedPointSprs[i] = (UISprite)gr.holdedResource[bi++];
		count = os.unmarshal_int();
		addPartEffs = new EffectCharger[count];
		for(int i = 0; i < count; ++i)
			addPartEffs[i] = (EffectCharger)gr.holdedResource[bi++];
		count = os.unmarshal_int();
		removePartEffs = new EffectCharger[count];
		for(int i = 0; i < count; ++i)
			removePartEffs[i] = (EffectCharger)gr.holdedResource[bi++];
		count = os.unmarshal_int();
		upgradePartEffs = new EffectCharger[count];
		for(int i = 0; i < count; ++i)
			upgradePartEffs[i] = (EffectCharger)gr.holdedResource[bi++];
		combinePartEff = (EffectCharger)gr.holdedResource[bi++];
		var t = gr.holdedResource[bi++];
		// partList was stored as its GameObject and is turned back into the component through
		// Util.
		partList = t != null ? Util.UnmarshalBehaviourAsType<PartList>(t) : null;
		ignoreHistory = os.unmarshal_boolean();
		childWindow = os.unmarshal_boolean();
		fullScreen = os.unmarshal_boolean();
		inStore = os.unmarshal_boolean();
		navigation = os.unmarshal_String();
		noFooter = os.unmarshal_boolean();
		return os;
	}

}
