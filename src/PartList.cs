/*
 * Shows a scrollable grid of owned parts, built from a map of part id to config and count, with
 * level and type filter tabs. SetParts or AppendParts fill the map, and Refresh clears the grid's
 * children and runs ShowAllParts, which sorts and filters the ids and adds the item views one at a
 * time through AddPartView. AppendParts edits a shown item in place where it can and otherwise
 * rebuilds. The open state of each tab is kept in its object's name and the filter values in
 * curFilterLevel and curFilterType, which OnDisable resets. marshal and unmarshal keep the
 * serialized references in a ResourceHolder in one fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.io;
using UnityEngine;

public class PartList : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{

	public const int MarshalId = 53;

    /// <summary>
    /// Found lazily in AddPartView from the parent chain and cached after the first successful
    /// lookup.
    /// </summary>
    AssetLoader loader;
	/// <summary>
	/// Cached in Awake from this same object, so the item views parented to this object are the
	/// grid's children.
	/// </summary>
	UIGrid grid;
	
	public GameObject partItemPrefab;
    public UIEventListener filterLevelBtn;
    public UIEventListener filterTypeBtn;
    public GameObject filterLevel;
    public GameObject filterType;

    public UIEventListener filterLevelAllBtn;
    public UIEventListener filterLevelSBtn;
    public UIEventListener filterLevelABtn;
    public UIEventListener filterLevelBBtn;
    public UIEventListener filterLevelCBtn;
    public UIEventListener filterLevelDBtn;
    public UIEventListener filterLevelEBtn;
    public UIEventListener filterTypeAllBtn;
    public UIEventListener filterType1Btn;
    public UIEventListener filterType2Btn;
    public UIEventListener filterType3Btn;

    public bool HideTopLevelPart { get; set; }
    public bool ShowCombinedRedPoint { get; set; }
    public bool DisableHit { get; set; }

    /// <summary>
    /// A value of zero or below means no filter: -1 is the state after OnDisable, and 0 is the
    /// "All" choice.
    /// </summary>
    int curFilterLevel = -1;
    int curFilterType = -1;
    /// <summary>
    /// A part passes when HideTopLevelPart is off or GameData gives it a combined part id above
    /// zero, and it matches each filter that is above zero; with both filters at 0 only the
    /// HideTopLevelPart test remains.
    /// </summary>
    bool TestFilter(int partId, Componet cfg)
    {
        if (HideTopLevelPart && GameData.instance.GetCombinedPartId(cfg) <= 0)
            return false;

        return (curFilterLevel <= 0 || curFilterLevel == cfg.level)
            && (curFilterType <= 0 || curFilterType == cfg.type);
    }

    PartItem selPartItem = null;
    /// <summary>
    /// Does nothing when the same item is clicked again. The old item is unmarked only if Unity's
    /// overloaded null check says it still exists, so an item already destroyed by ClearAllParts is
    /// skipped.
    /// </summary>
    void ChangeSeleted(PartItem pi)
    {
        if (pi == selPartItem)
            return;

        if (selPartItem != null)
            selPartItem.ChangeSeleted(false);

        pi.ChangeSeleted(true);
        selPartItem = pi;
    }

    public Action<PartItem> onClickItem;
    /// <summary>
    /// While DisableHit is set, clicks neither change the selection nor reach onClickItem.
    /// </summary>
    void OnClickItem(PartItem pi)
    {
        if (DisableHit)
            return;

        ChangeSeleted(pi);
        if (onClickItem != null)
            onClickItem(pi);
    }

    /// <summary>
    /// Builds one item view, waits for the item to load its content, and only then hooks up its
    /// click handler, so the item cannot be clicked before it has loaded.
    /// </summary>
    IEnumerator AddPartView(int partId, int count)
    {
        loader = loader ?? GetComponentInParent<AssetLoader>();

        if (loader == null)
        {
            Debug.LogError("not found AssetLoader");
            yield break;
        }

        // 実体化
        var go = Instantiate(partItemPrefab) as GameObject;

        // 親設定
        var tran = go.transform;
        // Local position, rotation and scale are reset because the prefab is instantiated outside
        // this object before it is parented.
        tran.parent = gameObject.transform;
        tran.localPosition = Vector3.zero;
        tran.localRotation = Quaternion.identity;
        tran.localScale = Vector3.one;

        // レイヤー同化
        go.layer = gameObject.layer;


        // 再配置
        grid.Reposition();

        // Repositioning happens before SetItem, so the grid slot is taken at once even while the
        // item is still loading.
        var pi = go.GetComponent<PartItem>();

        pi.ShowCombinedRedPoint = ShowCombinedRedPoint;

		// Waiting here makes ShowAllParts add items strictly one after another in the sorted
		// order.
		yield return StartCoroutine(pi.SetItem(loader, partId, count));

        pi.onClick = OnClickItem;

        // 選択状態のパーツならば選択状態を再現する
        if (!ReferenceEquals(selPartItem, null)
            && selPartItem.PartId == partId)
            ChangeSeleted(pi);

    }

    /// <summary>
    /// Pairs a part's config from GameData with the count owned.
    /// </summary>
    struct PartProp { public Componet cfg; public int count; }
    /// <summary>
    /// Stays null until SetParts or AppendParts runs; ShowAllParts and GenSortedFilteredPartIds
    /// return at once while it is null.
    /// </summary>
    Dictionary<int, PartProp> partMap = null;


    /// <summary>
    /// Returns null when the map is not set yet. Sorts by level, highest first, then by id, lowest
    /// first. For example ids 7 (level 2), 4 (level 5) and 9 (level 5) come out as 4, 9, 7.
    /// </summary>
    List<int> GenSortedFilteredPartIds()
    {
        if (partMap == null)
            return null;

        var list = new List<int>(partMap.Count);
        foreach (var kv in partMap)
        {
            if (TestFilter(kv.Key, kv.Value.cfg))
                list.Add(kv.Key);
        }
        list.Sort((id1, id2) =>
        {
            var lvdif = partMap[id2].cfg.level - partMap[id1].cfg.level;
            return lvdif == 0 ? id1 - id2 : lvdif;
        });

        return list;
    }

    bool refreshing = false;
    /// <summary>
    /// refreshing is true for as long as the rebuild runs, and AppendParts uses it to choose
    /// between restarting the rebuild and editing items in place.
    /// </summary>
    IEnumerator ShowAllParts()
    {
        if (partMap == null)
            yield break;
        refreshing = true;

        foreach (int partId in GenSortedFilteredPartIds())
        {
            var pp = partMap[partId];

            // パーツを所持している場合、表示する
            if (pp.count > 0)
                yield return StartCoroutine(AddPartView(partId, pp.count));
        }
        // Runs once all items are added, returning the scroll to the start of the list.
        grid.scrollPanelTo(0);

        // 接続部分を修正
        GetComponent<UIDraggablePanel>().repositionClipping = true;
        refreshing = false;
    }
    /// <summary>
    /// StopAllCoroutines halts any running rebuild or item load first. Destroy takes effect only at
    /// the end of the frame, so DetachChildren removes the children at once and later lookups such
    /// as FindPartItem do not see them.
    /// </summary>
    public void ClearAllParts()
    {
        StopAllCoroutines();
        Transform tran = grid.gameObject.transform;
        for (int i = 0, cnt = tran.childCount; i < cnt; i++)
            Destroy(tran.GetChild(i).gameObject);
        tran.DetachChildren();
    }


    /// <summary>
    /// Returns the Coroutine so a caller can yield on it and wait until every item view is built.
    /// </summary>
    public Coroutine Refresh()
    {
        ClearAllParts();
        return StartCoroutine(ShowAllParts());
    }

    /// <summary>
    /// A linear scan of the grid's children, each of which is expected to carry a PartItem; returns
    /// null when the part is not shown.
    /// </summary>
    public PartItem FindPartItem(int partId)
    {
        Transform tran = grid.gameObject.transform;
        for (int i = 0, cnt = tran.childCount; i < cnt; i++)
        {
            var pi = tran.GetChild(i).GetComponent<PartItem>();
            if (pi.PartId == partId)
                return pi;
        }
        return null;
    }
    /// <summary>
    /// Adds an entry only when count is above zero and GameData knows the id. Otherwise the
    /// returned PartProp has count 0, which callers test. A repeated id makes Dictionary.Add throw.
    /// </summary>
    PartProp AddPart(int partId, int count)
    {
        var pp = new PartProp();
        if (count > 0 && GameData.instance.partMap.TryGetValue(partId, out pp.cfg))
        {
            pp.count = count;
            partMap.Add(partId, pp);
        }
        return pp;
    }
    /// <summary>
    /// Replaces the map's contents with the parallel lists, which are read by the same index. It
    /// changes no views, so Refresh has to follow for the grid to show the new contents.
    /// </summary>
    public void SetParts(List<int> partIds, List<int> counts)
    {
        if (partMap == null)
            partMap = new Dictionary<int, PartProp>(partIds.Count);
        else
            partMap.Clear();
        for (int i = 0, cnt = partIds.Count; i < cnt; i++)
            AddPart(partIds[i], counts[i]);
    }

    /// <summary>
    /// count may be negative to take parts away. Each view item keeps a count of its own beside the
    /// map's count, and the two are updated separately.
    /// </summary>
    public void AppendParts(int partId, int count)
    {
        if (count == 0)
            return;

        partMap = partMap ?? new Dictionary<int, PartProp>();
        // While a rebuild is running, the map is updated and the rebuild restarts from scratch so
        // the new counts are shown.
        if (refreshing)
        {
            if (partMap.ContainsKey(partId))
            {
                var pp = partMap[partId];
                pp.count += count;
                // 個数が0のものは存在に関与しないとみなす
                if (pp.count > 0)
                    partMap[partId] = pp;
                else
                    partMap.Remove(partId);
            }
            else
                AddPart(partId, count);
            // Reached even when the id was unknown and AddPart added nothing with a count of zero
            // or below.
            Refresh();
        }
        else
        {
            PartProp pp;
            if (partMap.TryGetValue(partId, out pp))
            {
                pp.count += count;
                partMap[partId] = pp;

                // If the item is not shown, only the map changes. An entry whose count falls to
                // zero or below then stays in the map and is skipped by ShowAllParts.
                var pi = FindPartItem(partId);
                // 項目が見つからない場合は表示されていない項目とみなす
                if (pi != null)
                {
                    // Example: a view count of 3 with count -3 gives 0, so the entry leaves the
                    // map and the shown item is destroyed.
                    int newCount = pi.Count + count;
                    // 個数が0以上の場合はパーツの個数を書き換える
                    if (newCount > 0)
                        pi.ChangeItemCount(newCount);
                    // 個数が0の場合はパーツの存在自体を削除する
                    else
                    {
                        partMap.Remove(partId);
                        // フィルター設定されていればパーツを削除
                        if (TestFilter(partId, pp.cfg))
                        {
                            // DestroyImmediate is used so the item leaves the children at once and
                            // the following Reposition closes the gap.
                            DestroyImmediate(pi.gameObject);
                            grid.Reposition();
                        }
                    }
                }
            }
            else
            {
                // A new part forces a full rebuild only when it was actually added and the current
                // filter would show it.
                pp = AddPart(partId, count);
                if (pp.count > 0 && TestFilter(partId, pp.cfg))
                    Refresh();
            }
        }
    }
    /// <summary>
    /// Switches a filter button between its pressed and disabled looks. Comparing the normal sprite
    /// with the target sprite skips buttons already in that state, and UpdateImage applies the
    /// sprite change.
    /// </summary>
    private void SetButtonPressed(UIEventListener btn, bool pressed)
    {
        var b = btn.GetComponent<UIImageButton>();
        if (pressed)
        {
            if (b.normalSprite == b.pressedSprite)
                return;

            b.normalSprite = b.hoverSprite = b.pressedSprite;

            var label = b.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.color = new Color(77f / 255, 65f / 255, 54f / 255);	// #4D4136
                label.effectStyle = UILabel.Effect.Shadow;
                label.effectDistance = new Vector2(0f, 2f);
                label.effectColor = new Color(193f / 255, 183f / 255, 171f / 255);	// #C1B7AB	// effectColorはalphaを反映しないのか、alphaを100に指定しても50%で表示されてしまう。
            }
        }
        else
        {
            if (b.normalSprite == b.disabledSprite)
                return;

            b.normalSprite = b.hoverSprite = b.disabledSprite;

            var label = b.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.color = new Color(166f / 255, 162f / 255, 157f / 255);	// #A6A29D
                label.effectStyle = UILabel.Effect.Outline;
                label.effectDistance = new Vector2(1f, 1f);
                label.effectColor = new Color(0, 0, 0);	// effectColorはalphaを反映しないのか、alphaを100に指定しても50%で表示されてしまう。
            }
        }

        b.UpdateImage();
    }

    /// <summary>
    /// The buttons for levels 1 to 6 are, in order, E, D, C, B, A and S, as wired in Start.
    /// Choosing a level sets the type filter to "All" (0).
    /// </summary>
    public void ChangeFilterLevel(int level)
    {
        if (DisableHit)
            return;

        curFilterLevel = level;
        curFilterType = 0;

        // 表示に反映（タブを閉じる前に行う。（タブを閉じた状態だとRefreshで正しい種別で表示されないみたい。））
        SetButtonPressed(filterLevelAllBtn, (level == 0));
        SetButtonPressed(filterLevelEBtn, (level == 1));
        SetButtonPressed(filterLevelDBtn, (level == 2));
        SetButtonPressed(filterLevelCBtn, (level == 3));
        SetButtonPressed(filterLevelBBtn, (level == 4));
        SetButtonPressed(filterLevelABtn, (level == 5));
        SetButtonPressed(filterLevelSBtn, (level == 6));

        // 種別をリセットしてタブを閉じる
        filterType.SetActive(true);
        SetButtonPressed(filterTypeAllBtn, (level == 0));
        SetButtonPressed(filterType1Btn, false);
        SetButtonPressed(filterType2Btn, false);
        SetButtonPressed(filterType3Btn, false);
        filterType.SetActive(false);

        // レベルによって変化→レベルをリセットしてタブを閉じる（どちらの場合でもタブを閉じる）
        OnClickFilterLevelBtn(null);

        Refresh();
    }

    /// <summary>
    /// Mirrors ChangeFilterLevel: choosing a type sets the level filter to 0 and closes the type
    /// tab.
    /// </summary>
    public void ChangeFilterType(int type)
    {
        if (DisableHit)
            return;

        curFilterLevel = 0;
        curFilterType = type;

        // レベルをリセットしてタブを閉じる
        filterLevel.SetActive(true);
        SetButtonPressed(filterLevelAllBtn, (type == 0));
        SetButtonPressed(filterLevelEBtn, false);
        SetButtonPressed(filterLevelDBtn, false);
        SetButtonPressed(filterLevelCBtn, false);
        SetButtonPressed(filterLevelBBtn, false);
        SetButtonPressed(filterLevelABtn, false);
        SetButtonPressed(filterLevelSBtn, false);
        filterLevel.SetActive(false);

        // 表示に反映（タブを閉じる前に行う。（タブを閉じた状態だとRefreshで正しい種別で表示されないみたい。））
        SetButtonPressed(filterTypeAllBtn, (type == 0));
        SetButtonPressed(filterType1Btn, (type == 1));
        SetButtonPressed(filterType2Btn, (type == 2));
        SetButtonPressed(filterType3Btn, (type == 3));

        // 種別によって変化→タブを閉じる（どちらの場合でもタブを閉じる）
        OnClickFilterTypeBtn(null);

        Refresh();
    }

	void Awake()
    {
		grid = GetComponent<UIGrid>();
    }

    /// <summary>
    /// Leaves every filter button unpressed and both filters at -1, so the next open of a tab sets
    /// its filter to 0 and presses its "All" button.
    /// </summary>
    void OnDisable()
    {
        // ダイアログを閉じたときはALLに戻しておくことにしました
        filterLevel.SetActive(true);
        filterType.SetActive(true);
        SetButtonPressed(filterLevelAllBtn, false);
        SetButtonPressed(filterLevelEBtn, false);
        SetButtonPressed(filterLevelDBtn, false);
        SetButtonPressed(filterLevelCBtn, false);
        SetButtonPressed(filterLevelBBtn, false);
        SetButtonPressed(filterLevelABtn, false);
        SetButtonPressed(filterLevelSBtn, false);
        SetButtonPressed(filterTypeAllBtn, false);
        SetButtonPressed(filterType1Btn, false);
        SetButtonPressed(filterType2Btn, false);
        SetButtonPressed(filterType3Btn, false);
        filterLevel.SetActive(false);
        filterType.SetActive(false);
        filterLevel.gameObject.name = string.Empty;
        filterType.gameObject.name = string.Empty;

        curFilterLevel = -1;
        curFilterType = -1;
    }

    /// <summary>
    /// Toggles the level tab: the tween plays open when the tab's name is not "enable" and closed
    /// when it is. The type tab is hidden and its name cleared, so only one tab is ever marked
    /// open.
    /// </summary>
    void OnClickFilterLevelBtn(GameObject go)
    {
        if (DisableHit)
            return;

        if (filterType.activeSelf)
            filterType.SetActive(false);
        if (!filterLevel.activeSelf)
            filterLevel.SetActive(true);	// SetActive(true)を呼ばないとなぜかアニメーションが動かなかった。

        // The first open after OnDisable turns the "no filter" state -1 into the "All" choice 0.
        if (curFilterLevel < 0)
        {
            curFilterLevel = 0;
            SetButtonPressed(filterLevelAllBtn, true);
        }

        var t = filterLevel.GetComponent<TweenTransform>();
        var active = (filterLevel.gameObject.name != "enable");		// COM_filterMainだけに付与されているTweenTransformコンポーネント
        t.Reset(active);
        t.Play(active);

		// オブジェクトの名前はStatusBar.csが持っていたので、借りる。ゲームオブジェクトの名前で状態フラグを代用
        filterLevel.gameObject.name = active ? "enable" : string.Empty;
        filterType.gameObject.name = string.Empty;
	}

	/// <summary>
	/// Same toggle as OnClickFilterLevelBtn, for the type tab.
	/// </summary>
	void OnClickFilterTypeBtn(GameObject go)
    {
        if (DisableHit)
            return;

        if (filterLevel.activeSelf)
            filterLevel.SetActive(false);
		if(!filterType.activeSelf)
			filterType.SetActive(true);

        if (curFilterType < 0)
        {
            curFilterType = 0;
            SetButtonPressed(filterTypeAllBtn, true);
        }

        var t = filterType.GetComponent<TweenTransform>();
        var active = (filterType.gameObject.name != "enable");
        t.Reset(active);
        t.Play(active);

        filterType.gameObject.name = active ? "enable" : string.Empty;	// 前述参照
        filterLevel.gameObject.name = string.Empty;
    }

    /// <summary>
    /// Hooks each filter button to its numeric choice. The handlers are added with +=, so running
    /// Start twice would wire every button twice.
    /// </summary>
    void Start()
    {
        filterLevelBtn.onClick += OnClickFilterLevelBtn;
        filterTypeBtn.onClick += OnClickFilterTypeBtn;

		filterLevelAllBtn.onClick += (go) =>{ ChangeFilterLevel(0);	};
		filterLevelEBtn.onClick += (go) =>{ ChangeFilterLevel(1);	};
		filterLevelDBtn.onClick += (go) =>{ ChangeFilterLevel(2);	};
		filterLevelCBtn.onClick += (go) =>{ ChangeFilterLevel(3);	};
		filterLevelBBtn.onClick += (go) =>{ ChangeFilterLevel(4);	};
		filterLevelABtn.onClick += (go) =>{ ChangeFilterLevel(5);	};
		filterLevelSBtn.onClick += (go) =>{ ChangeFilterLevel(6);	};
		filterTypeAllBtn.onClick += (go) =>{ ChangeFilterType(0);	};
		filterType1Btn.onClick += (go) =>{ ChangeFilterType(1);	};
		filterType2Btn.onClick += (go) =>{ ChangeFilterType(2);	};
		filterType3Btn.onClick += (go) =>{ ChangeFilterType(3);	};
	}

    /// <summary>
    /// Writes nothing to the stream. Instead the sixteen references are stored into the
    /// ResourceHolder array, whose size of 16 matches the number stored. The order must match
    /// unmarshal exactly.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        // 参照をIMarshalableBehaviorの外に出す。
        var ResTable = GetComponent<ResourceHolder>();
        if (ResTable == null) ResTable = gameObject.AddComponent<ResourceHolder>();
        int count = 0;
        int max = 16;
        ResTable.holdedResource = new UnityEngine.Object[max];
        ResTable.holdedResource[count++] = partItemPrefab;
        ResTable.holdedResource[count++] = filterLevelBtn;
        ResTable.holdedResource[count++] = filterTypeBtn;
        ResTable.holdedResource[count++] = filterLevel;
        ResTable.holdedResource[count++] = filterType;
        ResTable.holdedResource[count++] = filterLevelAllBtn;
        ResTable.holdedResource[count++] = filterLevelSBtn;
        ResTable.holdedResource[count++] = filterLevelABtn;
        ResTable.holdedResource[count++] = filterLevelBBtn;
        ResTable.holdedResource[count++] = filterLevelCBtn;
        ResTable.holdedResource[count++] = filterLevelDBtn;
        ResTable.holdedResource[count++] = filterLevelEBtn;
        ResTable.holdedResource[count++] = filterTypeAllBtn;
        ResTable.holdedResource[count++] = filterType1Btn;
        ResTable.holdedResource[count++] = filterType2Btn;
        ResTable.holdedResource[count++] = filterType3Btn;
        return os;
    }

    /// <summary>
    /// Reads the references back in the same order marshal stored them; with no ResourceHolder, the
    /// current fields are kept.
    /// </summary>
    public OctetsStream unmarshal(OctetsStream os)
    {
        var ResTable = GetComponent<ResourceHolder>();
        if (ResTable == null)
            return os;
        int count = 0;
        partItemPrefab = (GameObject)ResTable.holdedResource[count++];
        filterLevelBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterTypeBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterLevel = (GameObject)ResTable.holdedResource[count++];
        filterType = (GameObject)ResTable.holdedResource[count++];
        filterLevelAllBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterLevelSBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterLevelABtn = (UIEventListener)ResTable.holdedResource[count++];
        filterLevelBBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterLevelCBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterLevelDBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterLevelEBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterTypeAllBtn = (UIEventListener)ResTable.holdedResource[count++];
        filterType1Btn = (UIEventListener)ResTable.holdedResource[count++];
        filterType2Btn = (UIEventListener)ResTable.holdedResource[count++];
        filterType3Btn = (UIEventListener)ResTable.holdedResource[count++];

        return os;
    }

}
