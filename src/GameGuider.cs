using System;

/// <summary>
/// 教学关管理
/// </summary>
public static class GameGuider
{
    /// <summary>
    /// 当任务完成时触发
    /// </summary>
    public static event Action TaskCompleted;
    /// <summary>
    /// 当任务超时或任务失败时触发;完成操作时引导关会跳过剩余任务,此操作只会触发当前任务
    /// </summary>
    public static event Action TaskTimeOuted;

    /// <summary>
    /// 当一个子任务开始时触发
    /// </summary>
    public static event Action TaskReceived;
    /// <summary>
    /// 1:欢迎信息
    /// </summary>
    public const int TextWelcome = 1;
    /// <summary>
    /// 2:游戏简介
    /// </summary>
    public const int TextIntroduce = 2;
    /// <summary>
    /// 3:示意图
    /// </summary>
    public const int TextDiagram = 3;
    /// <summary>
    /// 4:转移设备握持
    /// </summary>
    public const int TextHandheld = 4;
    /// <summary>
    /// 5:转身操作提示
    /// </summary>
    public const int TextRotate = 5;
    /// <summary>
    /// 6:转身任务
    /// </summary>
    public const int TaskRotate = 6;
    /// <summary>
    /// 7:瞄准任务
    /// </summary>
    public const int TaskLookAt = 7;
    /// <summary>
    /// 8:敌人操作提示
    /// </summary>
    public const int TextEnemyAway = 8;
    /// <summary>
    /// 9:移动提示
    /// </summary>
    public const int TextMove = 9;
    /// <summary>
    /// 10:移动操作
    /// </summary>
    public const int TaskMove = 10;
    /// <summary>
    /// 11:商店任务
    /// </summary>
    public const int TaskAimAt = 11;
    /// <summary>
    /// 12:生命弹药任务
    /// </summary>
    public const int TaskBloodFirst = 12;
    /// <summary>
    /// 13:兔子任务
    /// </summary>
    public const int TaskDartle = 13;
    /// <summary>
    /// 14:弹药说明
    /// </summary>
    public const int TextAmmo = 14;
    /// <summary>
    /// 15:换弹任务
    /// </summary>
    public const int TaskReload = 15;
    /// <summary>
    /// 16:副武器寻靶
    /// </summary>
    public const int TaskViceKill = 16;
    /// <summary>
    /// 17:主武器换弹
    /// </summary>
    public const int TaskMainWeapon = 17;
    /// <summary>
    /// 18:主武器寻靶
    /// </summary>
    public const int TaskMainKill = 18;
    /// <summary>
    /// 19:战术说明
    /// </summary>
    public const int TextTeaching = 19;
    /// <summary>
    /// 20:下蹲任务
    /// </summary>
    public const int TaskCrouch = 20;
    /// <summary>
    /// 21:下蹲说明
    /// </summary>
    public const int TextCrouch = 21;
    /// <summary>
    /// 22:春哥任务
    /// </summary>
    public const int TaskRise = 22;
    /// <summary>
    /// 23:跳跃任务
    /// </summary>
    public const int TaskJump = 23;
    /// <summary>
    /// 24:跳跃说明
    /// </summary>
    public const int TextJump = 24;
    /// <summary>
    /// 25:组合杀敌
    /// </summary>
    public const int TextCombKill = 25;
    /// <summary>
    /// 26:故事简介
    /// </summary>
    public const int TextMission = 26;
    /// <summary>
    /// 27:重生说明
    /// </summary>
    public const int TextRelive = 27;
    /// <summary>
    /// 28:自由任务
    /// </summary>
    public const int TaskMission = 28;
    /// <summary>
    /// 29:游戏总结
    /// </summary>
    public const int TextSummary = 29;
    /// <summary>
    /// 30:最终提示
    /// </summary>
    public const int TextRemind = 30;

    /// <summary>
    /// 任务5要求时间
    /// </summary>
    public const int TimeRotate = 5;
    /// <summary>
    /// 任务10要求时间
    /// </summary>
    public const int TimeMove = 5;
    /// <summary>
    /// 任务13要求时间
    /// </summary>
    public const int TimeDartle = 3;
    /// <summary>
    /// 任务23要求跳跃次数
    /// </summary>
    public const int JumpTimes = 3;
    /// <summary>
    /// 任务7要求瞄准动作次数
    /// </summary>
    public const int LookCount = 4;
    /// <summary>
    /// 任务12要求时间
    /// </summary>
    public const int TimeBloodFirst = 10;
    /// <summary>
    /// 任务16要求时间
    /// </summary>
    public const int TimeViceKill = 60;
    /// <summary>
    /// 任务18要求时间
    /// </summary>
    public const int TimeMainKill = 60;
    /// <summary>
    /// 任务27要求重生次数
    /// </summary>
    public const int TimeReborn = 5;
    /// <summary>
    /// 任务27重生无敌时间
    /// </summary>
    public const int TimeInvincible = 5;
    /// <summary>
    /// 任务16要求击杀
    /// </summary>
    public const int ViceKills = 4;
    /// <summary>
    /// 任务18要求击杀
    /// </summary>
    public const int MainKills = 4;
    /// <summary>
    /// 任务28要求击杀
    /// </summary>
    public const int MissionKills = 20;
    /// <summary>
    /// 新手关存在时间(秒)
    /// </summary>
    public const int GuideDuration = 900;
    /// <summary>
    /// 引导ID
    /// </summary>
    public static int GuideID;
    /// <summary>
    /// 瞄准次数
    /// </summary>
    public static int looks = 0;
    /// <summary>
    /// 跳跃次数
    /// </summary>
    public static int jumps = 0;
    /// <summary>
    /// 引导中
    /// </summary>
    public static bool IsUndone = true;
    /// <summary>
    /// 引导完成
    /// </summary>
    public static void Done()
    {
        // Clears the guide state after ending it; every Guide* property then reads false.
        IsUndone = false;
        Reset();
    }
    /// <summary>
    /// 重置引导数据
    /// </summary>
    public static void Reset()
    {
        GuideID = 0;
        looks = 0;
        jumps = 0;
    }

    /// <summary>
    /// Each property is true only while the guide is running and the current step is that task.
    /// </summary>
    public static bool GuideRotate { get { return GuideTask(TaskRotate); } }
    public static bool GuideLookAt { get { return GuideTask(TaskLookAt); } }
    public static bool GuideMove { get { return GuideTask(TaskMove); } }
    public static bool GuideAimAt { get { return GuideTask(TaskAimAt); } }
    public static bool GuideBloodFirst { get { return GuideTask(TaskBloodFirst); } }
    public static bool GuideDartle { get { return GuideTask(TaskDartle); } }
    public static bool GuideReload { get { return GuideTask(TaskReload); } }
    public static bool GuideViceKill { get { return GuideTask(TaskViceKill); } }
    public static bool GuideWeapon { get { return GuideTask(TaskMainWeapon); } }
    public static bool GuideMainKill { get { return GuideTask(TaskMainKill); } }
    public static bool GuideJump { get { return GuideTask(TaskJump); } }
    public static bool GuideRise { get { return GuideTask(TaskRise); } }
    public static bool GuideCrouch { get { return GuideTask(TaskCrouch); } }
    public static bool GuideMission { get { return GuideTask(TaskMission); } }
    private static bool GuideTask(int taskid)
    {
        // GuideID 0 means no step, so no task matches.
        return IsUndone && GuideID == taskid;
    }

    /// <summary>
    /// 任务已完成
    /// </summary>
    public static void TaskComplete()
    {
        // Reaching TextRemind or any later id ends the guide and grants the reward. TaskCompleted
        // is not raised in that case.
        if (GuideID >= TextRemind)
        {
            Done();
            RobotLevelData.GuideReward();
        }
        else if (GuideID > 0 && TaskCompleted != null)
        {
            TaskCompleted();
        }
    }
    /// <summary>
    /// 任务超时或任务失败
    /// </summary>
    public static void TaskTimeOut()
    {
        // Only the handlers for the current task are raised; the remaining tasks are not touched.
        if (TaskTimeOuted != null)
        {
            TaskTimeOuted();
        }
    }

    /// <summary>
    /// 任务已经开始
    /// </summary>
    public static void TaskReceive()
    {
        if (TaskReceived != null)
        {
            TaskReceived();
        }
    }
}
