/*
 * Static progress tracker for the tutorial guide. CurrentID is the active guide step and received
 * marks whether it has been announced. steps records which ids have been completed. TaskReceive
 * plays the step's first audio and raises TaskReceived. TaskComplete records the step once, plays
 * its second audio, clears received and raises TaskCompleted. The Has properties and GuideTask
 * gate gameplay by comparing CurrentID against these values.
 */
using System;
using System.Collections.Generic;
using com.syvanex.data;

public static class AGreenGuider
{
    public const int TextWelcome = 1;
    public const int TextHandheld = 2;

    public const int TaskRotate = 3;
    public const int TaskPursue = 4;
    public const int TaskAimPursure = 14;
    public const int TaskFirstKill = 5;
    public const int TaskMassKill = 6;
    public const int TaskReload = 7;
    public const int TaskCrouch = 8;
    public const int TaskRise = 9;
    public const int TaskJump = 10;

    public const int TextReview = 11;
    public const int TextReview2 = 15;

    public const int TaskEnhance = 12;
    public const int TaskFinalKill = 13;

    public const int TaskFixedFire = 16;
    public const int TaskFixedKill = 17;
    public const int TaskFireSelect = 18;

    public const int LookCount = 4;

    public const int FirstKills = 1;//第一次击杀敌人数量
    public const int MassKills = 3;//，达到后面的中杀敌人数量
    public const int FixedKills = 5;//，达到后面的中杀敌人数量
    public const int FinalKills = 6;//杀指定敌人数量-1表示不限定

    public const int Duration = 900;

    private static bool received;

    /// <summary>
    /// Defaults to true, so GuideTask stays false until Reset(false) starts a guide.
    /// </summary>
    public static bool IsDone = true;
    public static int CurrentID = 0;
    public static int looks = 0;

    /// <summary>
    /// Only the presence of a key matters, and the stored value is always true.
    /// </summary>
    static readonly Dictionary<int, bool> steps = new Dictionary<int, bool>(); 

    public static event Action TaskCompleted, TaskReceived;

    public static void Done()
    {
        Reset(true);
    }

    public static void Reset(bool done = true)
    {
        CurrentID = 0;
        looks = 0;
        IsDone = done;
        steps.Clear();
        received = false;
    }

    public static bool IsUndone
    { get { return !IsDone; } }

    /// <summary>
    /// HasMove requires the step to have been received. TaskAimPursure (14) counts as past movement
    /// but is excluded from firing, killing and take-in, even though it is numerically higher.
    /// </summary>
    public static bool HasMove
    { get { return received && CurrentID >= 4; } }

    public static bool HasFire
    { get { return received && CurrentID >= 5 && CurrentID != TaskAimPursure; } }

    /// <summary>
    /// Unlike HasFire, HasKill and HasTakeIn do not require received.
    /// </summary>
    public static bool HasKill
    { get { return CurrentID >= 5 && CurrentID != TaskAimPursure; } }

    public static bool HasTakeIn
    { get { return CurrentID >= 6 && CurrentID != TaskAimPursure; } }

    /// <summary>
    /// The literal 6 equals TaskMassKill.
    /// </summary>
    public static bool GuideMass
    { get { return GuideTask(6); } }

    public static bool GuideEnhance
    { get { return GuideTask(TaskEnhance); } }

    public static bool GuideFinal
    { get { return GuideTask(TaskFinalKill); } }

    public static bool GuideAimPursue
    { get { return GuideTask(TaskAimPursure) && received; } }

    /// <summary>
    /// True only while a guide is running, the id is current, and that id has not been completed
    /// yet. After TaskComplete it stays false for the id until Reset clears steps.
    /// </summary>
    public static bool GuideTask(int taskid)
    {
        return IsUndone && CurrentID == taskid && !steps.ContainsKey(taskid);
    }

    public static int NextGuideID(int guideid)
    {
        var next = GuideConfigs.Instance.GetGuide(guideid);
        // Returns -1 when there is no config for the id.
        return next != null ? next.next : -1;
    }

    public static void TaskComplete()
    {
        // A repeated completion skips recording and audio, but it still clears received and raises
        // TaskCompleted.
        if (!steps.ContainsKey(CurrentID))
        {
            steps.Add(CurrentID, true);
            var task = GuideConfigs.Instance.GetGuide(CurrentID);
            if (task != null) AudioTools.PlayAudio(task.audio2);
        }

        received = false;
        if (TaskCompleted != null) TaskCompleted();
    }

    public static void TaskReceive()
    {
        var task = GuideConfigs.Instance.GetGuide(CurrentID);
        if (task != null) AudioTools.PlayAudio(task.audio1);

        received = true;
        if (TaskReceived != null) TaskReceived();
    }
}
