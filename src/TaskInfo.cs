/*
 * Shows a task's info, name and reward text for the id given to SetDataSource. Render looks the
 * task up in CsTaskMgr, and if the id is unknown it logs and leaves the labels unchanged.
 */
using UnityEngine;

public class TaskInfo : MonoBehaviour {
	public UILabel taskInfo;
	public UILabel taskName;
	public UILabel rewardInfo;
	
	private int taskId;
	
	public void SetDataSource(int id) {
		taskId = id;
	}
	
	public void Render() {
		var task = CsTaskMgr.instance.GetTask(taskId);
		if (task == null) {
			Debug.Log("task id "+taskId+" not found");
			return ;
		}
		
		taskInfo.text = task.info;
		taskName.text = task.name;
		rewardInfo.text = TextPool.Get(307, task.reloadAcc, task.takeInAcc);
	}
}
