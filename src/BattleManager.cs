/*
 * Holds static battle-exit state and sends the client back to the main UI through the loading
 * level; both exit paths set SyncLevel to MainUI before loading GameLoading.
 */
using UnityEngine;
using System;

public static class BattleManager
{

    /////////////////////////////////////////////////////////////////////
    /// <value>
    /// 0 游戏结束 1 玩家选择退出 -1 服务器强制重连 -2 未知 3 服务器结束游戏 4 主公内联战场退出
    /// </value>
    public static int QuitMode = -2;
    public static bool ActiveQuit = false;

    private static bool initialized = false;

    public static  BattleType Type = BattleType.None;

    public static void Initialize()
    {
        // Only the first call resets QuitMode to -2; later calls return early and leave whatever
        // value it holds.
        if (initialized)
        {
            return;
        }
        initialized = true;
        QuitMode = -2;
    }

    public static void Quit(bool active = false)
    {
        ActiveQuit = active;
        Commons.GlobalLevel.SyncLevel = "MainUI";
        LevelLoader.Instance.LoadLevel("GameLoading");
    }

    private static void onBattleQuit(GameEvent e)
    {
        // A null event payload is recorded as -1; any other payload is unboxed as an int.
        QuitMode = e.data == null ? -1 : (int)e.data;

        Commons.GlobalLevel.SyncLevel = "MainUI";
        LevelLoader.Instance.LoadLevel("GameLoading");
    }

}
