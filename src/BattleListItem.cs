/*
 * Renders one room row of a battle list from RoomItemData and joins the room on double-click.
 * RenderTask fills the title, owner, member and status labels first, then looks up the level's
 * rule and map and stops early if either is missing, leaving the map and mode labels untouched.
 * Double-click checks the player's equipment against the room's equipment limit to choose between
 * a confirmation dialog and a direct join.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class BattleListItem : BaseListItem<RoomItemData>
{
    public UILabel title;
    public UILabel mapName;
    public UILabel mapInfo;
    public UILabel roomCreator;
    public UILabel mapMode;
    public UISprite autoBalance;
    public UILabel status;
    public UILabel memeber;
    public UISprite lockIcon;

    public override void Awake()
    {
        base.Awake();
        //依EventListener 去註冊 點兩下時要呼叫的Function 
        UIEventListener.Get(gameObject).onDoubleClick += OnItemDoubleClick;
    }

    protected override IEnumerator RenderTask()
    {
        // A row without status, or with an empty title, falls back to a default concept text.
        title.text = data.status != null ? data.status.roominfo.title : string.Empty;
        if (string.IsNullOrEmpty(title.text))
            title.text = TextPool.GetConcept(51);

        roomCreator.text = data.owner;

        memeber.text = string.Format("{0}/{1}", data.memberCount, data.playerLimit);

        lockIcon.gameObject.SetActive(data.locked);

        if (data.status != null)
            status.text = data.status.status == com.syvanex.fight.RoomStatus.STARTED ? TextPool.Get(164) : TextPool.Get(165);
        else
            status.text = string.Empty;

        GameRule rule = CsGameRuleMgr.instance.getRule(data.levelid);

        if (rule == null)
            yield break;

        Map map = CsGameRuleMgr.instance.getMap(rule.mapId);

        if (map == null)
            yield break;

        mapName.text = map.name;

        if (mapInfo != null)
        {
            // Shows the last two characters of info unless info repeats the map name; e.g. info
            // "Harbor A3" gives "A3".
            if (map.info.Length >= 2)
                mapInfo.text = map.info.Equals(map.name) ? string.Empty : map.info.Substring(map.info.Length - 2);
        }

        int euqiplimit = data.status != null ? data.status.roominfo.equiplimitid : 0;
        mapMode.text = EquipCondition.GetModeName(rule.gameMode, euqiplimit);

        // Yields one frame only when roomid is a multiple of three; e.g. room 9 yields once and
        // room 10 finishes at once.
        if (data.roomid % 3 == 0)
            yield return 0;
    }

    //点两下时要执行的Function 
    private void OnItemDoubleClick(GameObject go)
    {
        // Reads status with the same null check as RenderTask; a row with no status uses limit 0.
        int euqiplimit = data.status != null ? data.status.roominfo.equiplimitid : 0;
        // Without matching equipment the ConfirmJoin dialog opens and is given the room id;
        // otherwise the join request is sent directly.
        bool bHaveEquip = EquipManager.HasEquip(euqiplimit);
        if (!bHaveEquip)
        {
            ConfirmJoin confirmJoin = (ConfirmJoin)DialogMgr.Load("ConfirmJoin", false);
            if (confirmJoin != null)
            {
                confirmJoin.roomid = data.roomid;
            }
        }
        else
        {
            FightManager.JoinRoom(data.roomid, true);
        }
    }
}
