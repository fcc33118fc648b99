/*
 * Main screen window. Awake publishes it as MainUI.mainUI and makes sure an AssetLoader exists.
 * Start runs when the main screen comes back: it resets the bars, opens any pending window, then
 * picks a window and result dialog from the last battle's type and room flags, updates daily win
 * and loss counts, runs protocols queued while it was away, and starts a new login if the game
 * server is disconnected. Other code shows or hides the header and navigator through ShowTooBar.
 */
using System.Collections.Generic;
using xio;
using client.data;

using com.syvanex.user;

public class MainUI : WindowMgr {
  public HeaderMgr header;
  public WindowNavigator navigator;
  public UIButton chatOpen;
  public StoreHeader storeHeader;
  public StoreFooter storeFooter;
  public UISprite firstCharge;
  public UnityEngine.GameObject firstChargeBtn;

  public static string nextLoadWindowName;

  internal AssetLoader assetLoader;

  public static MainUI mainUI { get; private set; }
  /// <summary>
  /// Static, so protocols queued while no main screen exists are kept until the next Start drains
  /// them.
  /// </summary>
  private static readonly Queue<Protocol> mainUIProtocols = new Queue<Protocol>();

  public static void QueueMainUIProtocol(Protocol proc) {
    mainUIProtocols.Enqueue(proc);
  }

  public override void Awake() {
    base.Awake();
    assetLoader = GetComponent<AssetLoader>();
    // Reuses an AssetLoader already on the object and adds one only when none is found.
    if (assetLoader == null) assetLoader = gameObject.AddComponent<AssetLoader>();
    assetLoader.ManageResource("Advertise");
    mainUI = this;
  }

  public override void OnDestroy() {
    base.OnDestroy();
    mainUI = null;
  }

  public void ShowTooBar(bool visible, bool nofooter = false) {
    if (header != null) {
      header.Show(visible);
    }
    if (navigator != null) {
      // With nofooter the navigator stays hidden even when visible is true; the header follows
      // visible alone.
      navigator.Show(visible && !nofooter);
    }
  }

  public void ShowStoreBar(bool visible) {
    if (storeHeader != null) {
      storeHeader.Show(visible);
    }
    if (storeFooter != null) {
      storeFooter.Show(visible);
    }
  }

  public void SetToolbarEnableStates(bool state, bool hideChat = false) {
    if (navigator != null) {
      navigator.Enable(state);
    }
    // Visibility and clickability are set separately: hideChat removes the chat button, while
    // state only enables or disables it.
    chatOpen.gameObject.SetActive(!hideChat);
    chatOpen.isEnabled = state;
  }

  public void Start() {
    UserManager.ResetCrossData();
    if (header != null) {
      header.Reset();
    }
    if (navigator != null) {
      navigator.Reset();
    }

    if (ThirdPartyDelegate.Instance != null) {
      ThirdPartyDelegate.Instance.OnStartMainUI();
    }

    // An active quit is counted as a loss here; the reward branch below runs only without an
    // active quit, so one battle is not counted twice.
    if (BattleManager.ActiveQuit) {
      UserPrompts.TodayLoses++;
    }

    // 下一个跳转窗口
    if (nextLoadWindowName != null) {
      LoadWindow(nextLoadWindowName);
      nextLoadWindowName = null;
    }
    switch (BattleManager.Type) {
      case BattleType.Rank:
        if (RankManager.IsMatch) {
          LoadWindow("MatchWindow");
        }
        else {
          LoadWindow("NewBattleWindow");
        }
        break;
      case BattleType.Room:
        if (CurrentRoom.instance.IsEndless) {
          LoadWindow("NewBattleWindow");
        }
        else if (CurrentRoom.instance.IsPvE) {
          LoadWindow("NewBattleWindow");
        }
        else if (CurrentRoom.instance.IsLeague) {
          MatchManager.RequestMatch(MatchManager.CurStatus);
          LoadWindow("MatchWindow");
        } else if (FightManager.currentLine > 0) {
          LoadWindow("LobbyWindow"); 
        } else if (FightManager.currentLine == 0 && UserManager.GetRank() <= 19) {
          LoadWindow("LobbyWindow");
        } else {
          LoadWindow("NewBattleWindow");
        }
        break;
      case BattleType.Robot:
        // The bot level window opens only when that flag is set, but the reward dialog is queued
        // either way unless the player quit.
        if (UserManager.isGreenBuyCleared) {
          LoadWindow("BotLevelWindow");
        }
        if(!BattleManager.ActiveQuit) {
          DialogMgr.queueDialog("RewardRobotDialog");//结算弹窗在这里
        }
        break;
      case BattleType.Range:
        LoadWindow("OfflineWindow");
        if (!BattleManager.ActiveQuit) {
          DialogMgr.queueDialog("ScoreDialog");
        }
        break;
      case BattleType.CCup:
        LoadWindow("CCWindow");
        break;
    }
    // Coffee-sport result data is cleared in every case except a non-observer returning from a
    // CCup battle, where the result is shown instead.
    var clear = true;
    if (!CurrentRoom.instance.isObserver) {
      if (BattleManager.Type == BattleType.CCup) {
        clear = false;
        if (CurrentRoom.fightResult != null) {
          CoffeeSportMgr.ShowResult(CurrentRoom.fightResult);
        }
      }
      else if (CurrentRoom.instance.roomInfo != null) {
        if (BattleManager.Type == BattleType.Custom || BattleManager.Type == BattleType.Room) {
          if (CurrentRoom.instance.IsEndless) {
            DialogMgr.Load("EndlessReward");
          }
          else if (CurrentRoom.instance.IsHideSeek) {
            DialogMgr.Load("SeekRewardDialog");
          }
          else if (CurrentRoom.instance.IsPvE) {
            if (CurrentRoom.PVESelfFightDetail != null) {
              DialogMgr.Load("PvEReward");
            }
          }
          else {
            if (!BattleManager.ActiveQuit) {
              DialogMgr.Load("RewardDialog");

              if (CurrentRoom.instance.isMyWin) {
                UserPrompts.TodayWins++;
              }
              else if (!BattleManager.ActiveQuit) {
                UserPrompts.TodayLoses++;
              }
              TimeLimit.TryNotice();
            }
          }
        }
      }
    }
    if (clear) {
      CoffeeSportMgr.Clear();
    }
    // Queued protocols are run once, in arrival order.
    while (mainUIProtocols.Count > 0) {
      mainUIProtocols.Dequeue().run();
    }

    ThreadSyncher.DumpAll();
    // A lost connection is closed and, when a third-party delegate exists, a fresh login is
    // started.
    if (!GsServer.Instance.IsConnected) {
      GsServer.Instance.Close();
      if (ThirdPartyDelegate.Instance != null) {
        ThirdPartyDelegate.Instance.DoLogin();
      }
    }
  }
}
