/*
 * Daily task list rows. TaskEntryData pairs a task with its progress and its original position,
 * and TaskEntry draws the title, the rewards and a status chosen from progress. Negative progress
 * shows the complete marker, progress reaching task.times shows the claim button, and values in
 * between show a button that opens the task's window, form or dialog. Each enabled row listens for
 * progress changes and redraws only when its own task advances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using com.syvanex.data;
using UnityEngine;

public class TaskEntryData
{
	public DailyTask task;
	public int progress;
	/// <summary>
	/// 1-based position in the original task list, used by TaskPanel to break sort ties.
	/// </summary>
	public int index;
}

public class TaskEntry : BaseListItem<TaskEntryData>
{
	public UITexture icon;
    public UILabel title;
	public UILabel notes;
	public UISprite bg;

	public UISprite[] icons;
	public UILabel[] amounts;
	public UILabel progress;
    
	public GameObject complete;
    public GameObject obtain;
    public GameObject effort;

    public override void Awake()
    {
		UIEventListener.Get(obtain).onClick += OnObtain;
        UIEventListener.Get(effort).onClick += OnEffort;

        // All three status objects start hidden until RenderStatus picks among them; bg falls back
        // to the child named BackGround.
        complete.gameObject.SetActive(false);
        obtain.SetActive(false);
        effort.SetActive(false);
		if (bg == null) 
		{
			bg = transform.FindChild("BackGround").GetComponent<UISprite>();
		}
	}

	public void OnEnable()
	{
        ActivityManager.DailyTaskAdvance += OnDailyTaskAdvance;
    }

	public void OnDisable()
	{
		icon.mainTexture = null;
        ActivityManager.DailyTaskAdvance -= OnDailyTaskAdvance;
    }

    private void OnDailyTaskAdvance(int id)
    {
        // Every row receives each event, so only the row whose task id matches reacts.
        if (data.task.id == id)
        {
            data.progress = ActivityManager.GetDailyTaskProgress(id);
            RenderStatus(data.task, data.progress);

            // When progress turns negative after an advance, the reward dialog listing this task's
            // rewards is queued. If the queued dialog is not an AccountRewardDialog, nothing is
            // filled.
            if (data.progress < 0)
            {
                AccountRewardDialog dlg = DialogMgr.queueDialog("GetPrize", false) as AccountRewardDialog;
                if (dlg != null)
                {
                    dlg.SetData(new RewardMoney() {
                        gem=data.task.gemReward,
                        honor=data.task.honorReward,
                        gold=data.task.goldReward,
                        exp=data.task.expReward,
                        point=data.task.pointReward
                    });
                }
            }
        }
    }

    void OnObtain(GameObject go)
    {
        ActivityManager.RequestDailyTaskReward(data.task.id);
    }

    void OnEffort(GameObject go)
    {
        // The first non-empty target wins, in the order window, form, dialog; with none set the
        // tap does nothing.
        if (!System.String.IsNullOrEmpty(data.task.window))
        {
            WindowMgr.LoadWindow(data.task.window);
        }
        else if (!System.String.IsNullOrEmpty(data.task.form))
        {
            FormMgr.Load(data.task.form);
        }
        else if (!System.String.IsNullOrEmpty(data.task.dialog))
        {
            DialogMgr.Load(data.task.dialog, false);
        }
    }

    protected override IEnumerator RenderTask()
    {
		// The text is filled after a one-frame wait, and the icon is assigned only after the
		// loader has fetched it.
		yield return 0;
		Render();
        string path = GameData.instance.GetTaskIconPath(data.task);
		AssetLoader loader = WindowMgr.current.loader;
		yield return loader.Load(path, true, true);
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    void Render()
    {
        DailyTask task = data.task;

        title.text = task.name;
        notes.text = task.description;
		bg.spriteName = task.tasksBG;

        GameData.SetIconAmounts(icons, amounts, task.gemReward, task.honorReward, task.goldReward, task.expReward, task.pointReward);

        RenderStatus(task, data.progress);
    }

    void RenderStatus(DailyTask task, int prog )
    {
        complete.gameObject.SetActive(prog < 0);

        effort.SetActive(0 <= prog && prog < task.times );

        obtain.SetActive(prog >= task.times);

        if (prog < 0)
        {
            progress.text = string.Empty;
        }
        else
        {
            // Progress is clamped for display and colored by whether the target is reached. For
            // example, 7 with times 5 shows (5/5) in the second color, and 2 with times 5 shows
            // (2/5) in the first. The [rrggbb]...[-] wrapper is NGUI label color markup.
            prog = Mathf.Clamp(prog, 0, task.times);

            StringBuilder sb = new StringBuilder(prog < task.times ? "[00ff00]" : "[ffc040]");
            progress.text = sb.Append('(').Append(prog).Append('/').Append(task.times).Append(")[-]").ToString();
        }
    }
}

public class TaskEntryMgr : ListComponent<TaskEntryData>
{
	
}
