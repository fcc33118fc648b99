/*
 * Robot level selection window. The first render builds list entries from the AI level configs,
 * passing for each level whether its id is below and whether it is above RobotLevelData.OpenID,
 * and then renders the list. Choosing an unlocked level, or the custom button with level 0,
 * records that level in RobotLevelData and loads the bot room window.
 */
using System.Collections;
using UnityEngine;

public class RobotLevelWindow : Window
{
    public GameObject custom;

    private RobotLevelListMgr levelListMgr;
    private RobotLevelListData[] levelListDatas;

    public override void Awake()
    {
        base.Awake();

        levelListMgr = NGUITools.GetInChild<RobotLevelListMgr>(gameObject);

        levelListMgr.onItemSelected += OnItemSelected;

        UIEventListener.Get(custom).onClick += OnCustom;
    }

    #region actions
    private void OnItemSelected(BaseListItem<RobotLevelListData> item)
    {
        // A locked entry shows notice 302 with the level name and does not open the room.
        if (item.data.locked)
        {
            Callboard.Show(302, item.data.name);
            return;
        }

        RobotLevelData.SelectLevel(item.data.id);

        WindowMgr.LoadWindow("BotRoomWindow");
    }

    private void OnCustom(GameObject go)
    {
        RobotLevelData.SelectLevel(0);

        WindowMgr.LoadWindow("BotRoomWindow");
    }
    #endregion

    #region render
    protected override IEnumerator RenderTask()
    {
        UserManager.TrytTriggerWeaponInstrument();

        var configs = RobotConfigs.Instance;
        if (configs != null)
        {
            // Entries are built once per window instance and reused, so OpenID is read only at
            // that time. With OpenID 3, level 2 gets (true, false), level 3 gets (false, false)
            // and level 5 gets (false, true).
            if (levelListDatas == null)
            {
                int openid = RobotLevelData.OpenID;
                var index = 0;
                levelListDatas = new RobotLevelListData[configs.aiLevels.Count];

                foreach (var lvl in configs.aiLevels)
                {
                    levelListDatas[index] = RobotLevelListData.toData(lvl,
                        lvl.id < openid,
                        lvl.id > openid);

                    index++;
                }
            }

            levelListMgr.SetDataSouce(levelListDatas);
            yield return StartCoroutine(RenderLevelList());
        }
    }

    private IEnumerator RenderLevelList()
    {
        yield return StartCoroutine(levelListMgr.RenderTask());

        int levelindex = RobotLevelData.LevelID - 1;
        if (levelindex < 0)
        {
            levelindex = 0;
        }

        // IsRendering is cleared only after the list's own render coroutine has finished.
        IsRendering = false;
    }
    #endregion
}
