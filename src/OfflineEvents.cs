/*
 * Offline-mode UI pieces: three named event keys, a robot card, and a team slot that holds either
 * the player or a robot. Clicking an empty slot opens the AddBot dialog and subscribes
 * RobotSelected, which puts a random prototype of the chosen level for the slot's camp into the
 * slot and registers it in OfflineData. Clicking a filled slot removes its robot instead, except
 * for hero roles. Head and rank icons load through coroutines.
 */
using System;
using System.Collections;
using UnityEngine;
using com.syvanex.data;

#region window events

public class OfflineEvents
{
    public static readonly IndexedString RobotMode = (IndexedString)"RobotMode";
    public static readonly IndexedString RangeMode = (IndexedString)"RangeMode";
    public static readonly IndexedString GreenMode = (IndexedString)"GreenMode";
}
#endregion

#region render
public class RobotCard : MonoBehaviour
{
    public UILabel robotName;
    public UITexture head;
    public UITexture rank;

    public UILabel level;

    /// <summary>
    /// Hides and empties both icons, so a reused card shows nothing until new textures load.
    /// </summary>
    public void OnDisable()
    {
        NGUITools.SetActive(head.gameObject, false);
        NGUITools.SetActive(rank.gameObject, false);

        rank.mainTexture = null;
        head.mainTexture = null;

        robotName.text = string.Empty;
        level.text = string.Empty;
    }
}

public class RobotChoice : MonoBehaviour
{
    public UIImageButton addRobot;
    public GameObject cardPanel;
    public PlayerCard playerCard;
    public RobotCard robotCard;

    public MedalStatics medalGroup;

    /// <summary>
    /// The slot's flag value cast to int is its Side, and it is also passed to the camp conversion.
    /// </summary>
    public enum TeamFlag
    {
        Alliance = 1,
        Rebel = 2,
        Neutral = 4
    }

    /// <summary>
    /// -1 marks an empty slot; Exists tests for it.
    /// </summary>
    [HideInInspector]
    public int roleid = -1;

    public TeamFlag flag;

    public bool Exists { get { return roleid != -1; } }

    public void AddPlayer(int id)
    {
        NGUITools.SetActive(addRobot.gameObject, false);
        NGUITools.SetActive(cardPanel, true);
        NGUITools.SetActive(playerCard.gameObject, true);
        NGUITools.SetActive(robotCard.gameObject, false);
        
        roleid = id;

        // Hero roles get the hero name colour. The rest of the card comes from the logged-in
        // user's profile, or uses head 1 and rank 1 when that profile is null.
        playerCard.playerName.color = client.DataPool.IsHero(roleid) ? Colors.Hero : Color.white;
        var user = UserManager.userInfo.pro;

        if (user != null)
        {
            playerCard.monthCard.SetActive(user.monthcard > 0);
            medalGroup.SetCount(UserManager.GetMetalCount(user.medals));

            playerCard.playerName.text = user.name;

            playerCard.level.text = string.Format("LV.{0}", user.rank);
            
            playerCard.vipLevel.SetLevel(user.vipstatus, false, true);

            LoadHeadRank(playerCard.head, user.iconid, playerCard.rank, user.rank);
        }
        else
        {
            LoadHeadRank(playerCard.head, 1, playerCard.rank, 1);
        }
    }

    /// <summary>
    /// Returns the slot to empty: only the add button is active, and all four card textures are
    /// released.
    /// </summary>
    public void Clear()
    {
        roleid = -1;
        NGUITools.SetActive(addRobot.gameObject, true);
        NGUITools.SetActive(playerCard.gameObject, false);
        NGUITools.SetActive(robotCard.gameObject, false);
        NGUITools.SetActive(cardPanel, false);
        playerCard.head.mainTexture = null;
        playerCard.rank.mainTexture = null;

        robotCard.head.mainTexture = null;
        robotCard.rank.mainTexture = null;
    }

    public void AddRobot(int id, RobotDesc desc)
    {
        NGUITools.SetActive(addRobot.gameObject, false);
        NGUITools.SetActive(cardPanel, true);
        NGUITools.SetActive(playerCard.gameObject, false);
        NGUITools.SetActive(robotCard.gameObject, true);

        roleid = id;

        robotCard.robotName.text = desc.name;

        robotCard.level.text = string.Format("LV.{0}", desc.rank);

        LoadHeadRank(robotCard.head, desc.head, robotCard.rank, desc.rank);
    }
    
    /// <summary>
    /// Returns false for an empty slot, so OnCardPanel falls through to opening the dialog.
    /// </summary>
    private bool RemoveRobot()
    {
        if (Exists)
        {
            OfflineData.RemoveRobot(roleid);

            Clear();

            return true;
        }

        return false;
    }
    #region unity callbacks
    public void Awake()
    {
        NGUITools.SetActive(addRobot.gameObject, true);
        NGUITools.SetActive(cardPanel, true);
        UIEventListener.Get(addRobot.gameObject).onClick += OnAddRobot;
        UIEventListener.Get(cardPanel).onClick += OnCardPanel;
    }

    public void OnEnable()
    {
        NGUITools.SetActive(addRobot.gameObject, true);
        NGUITools.SetActive(cardPanel, false);
    }

    public void OnDisable()
    {
        Clear();
    }
    #endregion

    #region events
    private void OnAddRobot(GameObject sender)
    {
        if (!RobotLevelData.IsCustomID)
            return;

        // The dialog clears SelectAction when it hides or is disabled, so the callback is
        // subscribed again on each load.
        AddRobotDialog dlg = (AddRobotDialog)DialogMgr.Load("AddBot");

        if (dlg != null)
        {
            dlg.SelectAction += RobotSelected;
        }
    }

    private void OnCardPanel(GameObject sender)
    {
        if (!RobotLevelData.IsCustomID)
            return;

        // A filled slot holding a hero role is left alone, any other filled slot is emptied, and
        // only an empty slot opens the dialog.
        if (Exists && client.DataPool.IsHero(roleid))
            return;

        if (RemoveRobot())
        {
            return;
        }

        AddRobotDialog dlg = (AddRobotDialog)DialogMgr.Load("AddBot");
        if (dlg != null)
        {
            dlg.SelectAction += RobotSelected;
        }
    }

    private void OnAddRobotLoaded(Dialog dlg)
    {
        AddRobotDialog addBotDlg = dlg as AddRobotDialog;
        if (addBotDlg != null)
        {
            addBotDlg.SelectAction += RobotSelected;
        }
    }

    private void RobotSelected(int level)
    {
        // A level of -1 leaves the slot unchanged. Otherwise any previous robot is removed from
        // OfflineData before the new one is added, so the slot owns at most one.
        if(level != -1)
        {
            if(roleid != -1)
            {
                OfflineData.RemoveRobot(roleid);
            }
           
            // For example, a Rebel slot passes side 2 to Side2Camp, and level 3 picks a random
            // level-3 prototype for that camp.
            RobotDesc desc = RobotConfigs.Instance.RandomPrototype(level, client.Converter.Side2Camp((int)flag));
            RobotData data = OfflineData.AddRobot(desc.id, Side);
            roleid = data.roleid;
            AddRobot(data.roleid, desc);
        }
    }

    public int Side { get { return (int)flag; } }
    #endregion

    #region load textures
    private void LoadHeadRank(UITexture head, int headid, UITexture rank, int rankid)
    {
        // load head
        string path = CsUserLogoMgr.instance.GetIconPath(headid);

        // load icon
        StartCoroutine(RenderTextture(head, path));

        // load rank
        path = CsRankMgr.instance.getRankIconPath(rankid);
        // Head and rank load separately, and each texture is shown only when its own load
        // finishes.
        StartCoroutine(RenderTextture(rank, path));
    }

    private IEnumerator RenderTextture(UITexture host, string path)
    {
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);

        host.mainTexture = AssetLoader.getResource<Texture2D>(path);
        NGUITools.SetActive(host.gameObject, true);
    }
    #endregion
}
#endregion
