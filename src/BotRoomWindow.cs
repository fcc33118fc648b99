using System.Collections;
using UnityEngine;
using client;
using com.syvanex.data;

/// <summary>
/// The offline room of the robot mode, opened after RobotLevelData.SelectLevel. A robot level
/// (AILevel) fixes the rule, the hero's side and both teams; the custom level (id 0) lets the player
/// pick the mode and map and fill the slots with robots (RobotChoice). Start runs the fight.
/// </summary>
public class BotRoomWindow : Window
{
    public RobotChoice[] choices;
    public GameObject start;
    public GameObject mode;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(start).onClick += OnStart;
        UIEventListener.Get(mode).onClick += OnMode;
    }

    protected override IEnumerator RenderTask()
    {
        // The slots start empty on every visit, so robots of an earlier visit are dropped.
        OfflineData.Reset();

        AILevel level = RobotConfigs.Instance.GetAILevel(RobotLevelData.LevelID);
        if (level != null)
        {
            GameRule rule = CsGameRuleMgr.instance.getRule(level.levelId);
            if (rule != null)
            {
                OfflineData.MapID = rule.mapId;
                OfflineData.GameMode = rule.gameMode;
                OfflineData.EquipLimit = 0;
            }
            OfflineData.UserSide = Converter.Camp2Side(level.camp);
        }
        mode.SetActive(level == null);

        int enemySide = OfflineData.UserSide == 1 ? 2 : 1;
        int teamate = 0;
        int enemy = 0;
        foreach (RobotChoice choice in choices)
        {
            if (choice.Side == OfflineData.UserSide)
            {
                // The hero takes the first slot of his side, the team-mates the next ones.
                if (teamate == 0) choice.AddPlayer(DataPool.HeroID);
                else if (level != null && teamate <= level.teamates.Count) AddRobot(choice, level.teamates[teamate - 1]);
                teamate++;
            }
            else if (choice.Side == enemySide && level != null && enemy < level.enemies.Count)
            {
                AddRobot(choice, level.enemies[enemy++]);
            }
        }
        yield break;
    }

    void AddRobot(RobotChoice choice, int prototype)
    {
        RobotData robot = OfflineData.AddRobot(prototype, choice.Side);
        choice.AddRobot(robot.roleid, robot.robotDesc);
    }

    /// <summary>
    /// Custom level only: the offline mode and map list; the choice is kept for the next visit.
    /// </summary>
    void OnMode(GameObject go)
    {
        QuickRoomForm.Show(QuickRoomForm.Type.Modifying, false, new MapItemData
        {
            mapid = OfflineData.MapID,
            modeid = OfflineData.GameMode,
            specialid = OfflineData.EquipLimit
        });
        QuickRoomForm.Select = OnModeSelected;
    }

    void OnModeSelected(int modeid, int mapid, int specialid)
    {
        OfflineData.GameMode = modeid;
        OfflineData.MapID = mapid;
        OfflineData.EquipLimit = specialid;
    }

    void OnStart(GameObject go)
    {
        EventManager.Dispatch(OfflineEvents.RobotMode, null);
    }
}
