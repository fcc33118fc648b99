/*
 * A form for picking a mode and a map in three steps. Choosing a family fills the mode list.
 * Choosing a mode fills the map list with that mode's enabled maps. Choosing a map marks it as the
 * current selection. Show sets static state (type, online flag and previous selection) before
 * loading the form; TriggerShow hands that state to the three list managers and renders the
 * families; OnDisable resets it. The chosen map either goes to FightManager.MappingRoom to match
 * or create a room, or is returned through the static Select callback. marshal and unmarshal save
 * and restore the serialized references through a ResourceHolder plus one boolean in the stream.
 */
using System;
using System.Linq;
using com.syvanex.data;
using com.syvanex.io;
using UnityEngine;
using System.Collections.Generic;

public class QuickRoomForm : FForm, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public const int MarshalId = 64;

    /// <summary>
    /// Static so that Show can set it before the form instance exists; OnDisable puts it back to
    /// Creating, the default.
    /// </summary>
    private static Type type = Type.Creating;
    private static bool isOnline = true;

    /// <summary>
    /// Decides which of the mapping, creating and modifying button groups OnEnable shows.
    /// </summary>
    public enum Type
    {
        Mapping = 0,
        Creating,
        Modifying,
    }

    public GameObject close;
    public GameObject start;
    public GameObject create;
    public GameObject create2;
    public GameObject confirm;

    public GameObject mapping;
    public GameObject creating;
    public GameObject modifying;

    public ModeFamilyMgr familyMgr;
    public ModeListMgr listMgr;
    public MapListMgr mapMgr;
    public UILabel tips;

    private ModeListItem selectedMode;
    private MapListItem selectedMap;

    /// <summary>
    /// The previous selection, given to each list manager as Prev in TriggerShow and cleared on
    /// disable.
    /// </summary>
    private static MapItemData mapData;
    /// <summary>
    /// Reused for each mode choice: cleared and refilled in OnModeSelected, then handed to mapMgr
    /// as its data source.
    /// </summary>
    private readonly List<MapItemData> mapdatas = new List<MapItemData>();

    /// <summary>
    /// Receives modeid, mapid and specialid from OnConfirm; it is cleared on every disable, so it
    /// must be set again for each showing.
    /// </summary>
    public static Action<int, int, int> Select;

    /// <summary>
    /// Only stores the parameters in statics and loads the form by name; TriggerShow and OnEnable
    /// read them afterwards.
    /// </summary>
    public static void Show(Type t, bool online, MapItemData cur = null)
    {
        type = t;
        isOnline = online;
        mapData = cur;
        FormMgr.Load("QuickRoom");
    }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(start).onClick += OnStart;
        UIEventListener.Get(create).onClick += OnCreate;
        UIEventListener.Get(create2).onClick += OnCreateInLine;
        UIEventListener.Get(confirm).onClick += OnConfirm;

        // With no animations and no automatic first selection, nothing is selected until the user
        // clicks, and the mode and map lists stay empty until a family is chosen.
        familyMgr.skipAnim = listMgr.skipAnim = mapMgr.skipAnim = true;
        familyMgr.autoSelectFirst = listMgr.autoSelectFirst = mapMgr.autoSelectFirst = false;
        familyMgr.onItemSelected += OnFamilySelected;
        listMgr.onItemSelected += OnModeSelected;
        mapMgr.onItemSelected += OnMapSelected;
    }

    public override void TriggerShow()
    {
        base.TriggerShow();
        familyMgr.isOnline = isOnline;
        familyMgr.Prev = mapData;
        listMgr.Prev = mapData;
        mapMgr.Prev = mapData;
        // Online lists every family in Families; offline uses OfflineFamilies, and
        // OnFamilySelected then reads the matching offline arrays.
        if (isOnline)
        {
            familyMgr.SetDataSouce(CsGameRuleMgr.instance.Families.Values);
        }
        else
        {
            familyMgr.SetDataSouce(CsGameRuleMgr.instance.OfflineFamilies);
        }
        StartCoroutine(familyMgr.RenderTask());
    }

    public override void OnEnable()
    {
        // One of the three button groups is shown for each defined type; any other type value
        // leaves all three as they were.
        switch (type)
        {
            case Type.Mapping:
                mapping.SetActive(true);
                creating.SetActive(false);
                modifying.SetActive(false);
                break;
            case Type.Creating:
                mapping.SetActive(false);
                creating.SetActive(true);
                modifying.SetActive(false);
                break;
            case Type.Modifying:
                mapping.SetActive(false);
                creating.SetActive(false);
                modifying.SetActive(true);
                break;
        }
        base.OnEnable();
    }
    public override void OnDisable()
    {
        // Clears the selection before resetting the statics, so the next Show starts with no mode
        // or map chosen.
        ClearSelected();

        Select = null;
        mapData = null;
        type = Type.Creating;
        mapping.SetActive(false);
        creating.SetActive(false);
        modifying.SetActive(false);
        base.OnDisable();
    }

    void OnClose(GameObject go)
    {
        FormMgr.Hide(this);
    }

    void OnStart(GameObject go)
    {
        GoTo(false);
    }

    void OnCreate(GameObject go)
    {
        GoTo(true);
    }

    void OnCreateInLine(GameObject go)
    {
        // Same as create, but passes the current line id; the other buttons pass the default -1.
        GoTo(true, CurrentRoom.lineid);
    }

    void OnConfirm(GameObject go)
    {
        // The selection is handed back only when both a map and a Select callback exist, but the
        // form hides either way.
        if (selectedMap != null && Select != null)
        {
            Select(selectedMap.data.modeid, selectedMap.data.mapid, selectedMap.data.specialid);
        }
        FormMgr.Hide(this);
    }

    /// <summary>
    /// created becomes 1 or 0 for MappingRoom. Without a selected map that has data, the click does
    /// nothing and the form stays open.
    /// </summary>
    void GoTo(bool created, int line = -1)
    {
        if (selectedMap != null && selectedMap.data != null)
        {
            MapItemData mapdata = selectedMap.data;
            FightManager.MappingRoom(mapdata.modeid, mapdata.mapid, mapdata.specialid, created ? 1 : 0, line);
            FormMgr.Hide(this);
        }
    }

    /// <summary>
    /// Removes the highlights, drops both references and the managers' selected items, and empties
    /// tips; OnModeSelected relies on that empty label to tell whether a special rule filled it.
    /// </summary>
    void ClearSelected()
    {
        if (selectedMode != null)
        {
            selectedMode.SetSelected(false);
            selectedMode = null;
        }
        if (selectedMap != null)
        {
            selectedMap.SetSelected(false);
            selectedMap = null;
        }
        listMgr.selectedItem = null;
        mapMgr.selectedItem = null;
        tips.text = string.Empty;
    }

    /// <summary>
    /// Online, each id in family.mode becomes a mode entry, and ids 13 and 17 get a special id from
    /// the rule manager's limit ids. Each id in family.special becomes an entry of mode 1 with that
    /// special id. Offline builds entries the same way from the offline arrays, but adds no limit
    /// ids.
    /// </summary>
    void OnFamilySelected(BaseListItem<GameModeFamily> item)
    {
        ClearSelected();
        var family = item.data;
        var data = new LinkedList<ModeListData>();
        if (isOnline)
        {
            foreach (var id in family.mode)
            {
                int specialid = 0;
                if (id == 13)
                {
                    specialid = CsGameRuleMgr.instance.GlassLimitId;
                }
                else if (id == 17)
                {
                    specialid = CsGameRuleMgr.instance.WeightLossLimitId;
                }

                var d = new ModeListData
                {
                    modeid = id,
                    specialid = specialid
                };
                data.AddLast(d);
            }

            foreach (var id in family.special)
            {
                // 修改默认规则
                var d = new ModeListData
                {
                    modeid = 1, // 默认规则
                    specialid = id
                };
                data.AddLast(d);
            }
        }
        else
        {
            foreach (var id in family.mode_offline)
            {
                var d = new ModeListData
                {
                    modeid = id
                };
                data.AddLast(d);
            }

            foreach (var id in family.special_offline)
            {
                // 修改默认规则
                var d = new ModeListData
                {
                    modeid = 1, // 默认规则
                    specialid = id
                };
                data.AddLast(d);
            }
        }

        // Repositions the list before giving it the new data and starting its render coroutine.
        listMgr.Repostion(true);
        listMgr.SetDataSouce(data);
        StartCoroutine(listMgr.RenderTask());
    }

    void OnModeSelected(BaseListItem<ModeListData> item)
    {
        // Clearing also drops any chosen map, because the map list is rebuilt below for this mode.
        ClearSelected();
        selectedMode = (ModeListItem)item;
        selectedMode.SetSelected(true);

        // Tips come from the special rule first; the mode's own tips are used only if the label is
        // still empty afterwards.
        if (item.data.specialid > 0)
        {
            var specialMode = CsGameRuleMgr.instance.GetSpecialRule(item.data.specialid);
            if (specialMode != null && !string.IsNullOrEmpty(specialMode.tips))
            {
                tips.text = specialMode.tips;
            }
        }

        if (string.IsNullOrEmpty(tips.text))
        {
            var mode = CsGameRuleMgr.instance.getMode(item.data.modeid);
            if (mode != null && !string.IsNullOrEmpty(mode.tips))
            {
                tips.text = mode.tips;
            }
        }

        mapdatas.Clear();
        var mapIds = CsGameRuleMgr.instance.GetMapIds(item.data.modeid);
        if (mapIds != null)
        {
            // Missing maps and maps with status 0 are always skipped. With a special id, a map
            // also needs a support entry for this mode whose condition list is empty or contains
            // that special id. Without a special id, every remaining map is kept.
            if (item.data.specialid > 0)
            {
                foreach (var mapId in mapIds)
                {
                    var map = CsGameRuleMgr.instance.getMap(mapId);
                    if (map == null || map.status == 0)
                    {
                        continue;
                    }

                    var surpported = CsGameRuleMgr.instance.GetSurpported(mapId, item.data.modeid);
                    if (surpported != null)
                    {
                        if (surpported.condition.Count < 1 || surpported.condition.IndexOf(item.data.specialid) != -1)
                        {
                            mapdatas.Add(new MapItemData
                            {
                                mapid = mapId,
                                modeid = item.data.modeid,
                                specialid = item.data.specialid,
                                orderid = map.order
                            });
                        }
                    }
                }
            }
            else
            {
                foreach (var mapId in mapIds)
                {
                    var map = CsGameRuleMgr.instance.getMap(mapId);
                    if (map == null || map.status == 0)
                    {
                        continue;
                    }

                    mapdatas.Add(new MapItemData
                    {
                        mapid = mapId,
                        modeid = item.data.modeid,
                        specialid = item.data.specialid,
                        orderid = map.order
                    });
                }
            }
        }

        // 只在线创建时才有这个，下线后和回放时都不要
        if (isOnline && mapdatas.Count > 1)
        {
            // The extra entry with mapid -1 is added only online, with at least two real maps,
            // while mapping or creating. Its orderid of int.MaxValue puts it first under Compare:
            // against orderid 7, 7 - int.MaxValue is negative.
            if (type == Type.Mapping || type == Type.Creating)
            {
                mapdatas.Add(new MapItemData
                {
                    mapid = -1,
                    modeid = item.data.modeid,
                    specialid = item.data.specialid,
                    orderid = int.MaxValue
                });
            }
        }

        mapdatas.Sort(Compare);
        mapMgr.Repostion(true);
        mapMgr.SetDataSouce(mapdatas);
        StartCoroutine(mapMgr.RenderTask());
    }

    /// <summary>
    /// Sorts by orderid descending, then mapid ascending. Orders 5 and 9 put 9 first; equal orders
    /// with mapids 4 and 2 put 2 first.
    /// </summary>
    static int Compare(MapItemData d1, MapItemData d2)
    {
        if (d1.orderid != d2.orderid)
        {
            return d2.orderid - d1.orderid;
        }
        return d1.mapid - d2.mapid;
    }

    void OnMapSelected(BaseListItem<MapItemData> item)
    {
        // Only the map highlight moves; the chosen mode stays selected.
        if (selectedMap != null)
        {
            selectedMap.SetSelected(false);
        }
        selectedMap = (MapListItem)item;
        selectedMap.SetSelected(true);
    }

    /// <summary>
    /// Writes the twelve references into a new holder array in a fixed order that unmarshal reads
    /// back by the same index, so both lists must change together. mapMgr is stored as its
    /// GameObject. Only fullScreen goes into the stream itself.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        var holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            holder = gameObject.AddComponent<ResourceHolder>();
        }

        int idx = 0;
        const int size = 12;
        holder.holdedResource = new UnityEngine.Object[size];
        holder.holdedResource[idx++] = close;
        holder.holdedResource[idx++] = start;
        holder.holdedResource[idx++] = create;
        holder.holdedResource[idx++] = create2;
        holder.holdedResource[idx++] = confirm;
        holder.holdedResource[idx++] = mapping;
        holder.holdedResource[idx++] = creating;
        holder.holdedResource[idx++] = modifying;
        holder.holdedResource[idx++] = familyMgr;
        holder.holdedResource[idx++] = listMgr;
        holder.holdedResource[idx++] = (mapMgr != null ? mapMgr.gameObject : null);
        holder.holdedResource[idx++] = tips;

        os.marshal(fullScreen);
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        var holder = GetComponent<ResourceHolder>();
        // Without a holder, the references and fullScreen stay untouched and nothing is read from
        // the stream.
        if (holder == null)
        {
            return os;
        }

        int idx = 0;
        close = (GameObject)holder.holdedResource[idx++];
        start = (GameObject)holder.holdedResource[idx++];
        create = (GameObject)holder.holdedResource[idx++];
        create2 = (GameObject)holder.holdedResource[idx++];
        confirm = (GameObject)holder.holdedResource[idx++];
        mapping = (GameObject)holder.holdedResource[idx++];
        creating = (GameObject)holder.holdedResource[idx++];
        modifying = (GameObject)holder.holdedResource[idx++];
        familyMgr = (ModeFamilyMgr)holder.holdedResource[idx++];
        listMgr = (ModeListMgr)holder.holdedResource[idx++];
        var obj = holder.holdedResource[idx++];
        // mapMgr was stored as a GameObject, so it is turned back into the behaviour through
        // Util.UnmarshalBehaviourAsType rather than cast.
        mapMgr = (obj != null ? Util.UnmarshalBehaviourAsType<MapListMgr>(obj) : null);
        tips = (UILabel)holder.holdedResource[idx++];

        fullScreen = os.unmarshal_boolean();
        return os;
    }
}
