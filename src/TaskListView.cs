/*
 * Lists the player's tasks in a scroller with a count label and opens a TaskDetailView for the
 * task named in a GAME_SHOW_TASK_DETAIL_VIEW_EVENT. Init keeps the TaskListMsg that later drop
 * messages edit in place. RefreshTaskList shows the count from a TaskDropMsg, removes entries with
 * a matching id and rebuilds the scroller. Showing a detail also highlights the matching cell and,
 * when the task has a UI position for the current scene, raises GAME_SHOW_TASKMAP_EVENT with it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class TaskListView : MVCBehavior {

    public const string PrefabPath = "Prefabs/Task/TaskListView";

	public UIMultiScroller taskListScroller;
	public Text taskCount;
	public Text taskListTitle;
	public Text taskText;
    private TaskListMsg taskListMsg;
	private TaskDropMsg dropMsg;
    public Image taskImage;
	
	/// <summary>
	/// Assigned at runtime in the load callback of ShowTaskDetailView.
	/// </summary>
	[HideInInspector]
	public TaskDetailView detail;

	public override bool HandleEvent (GameEventType eventtype, object data)
	{
		bool isSuc = true;
		switch (eventtype) {
		case GameEventType.GAME_SHOW_TASK_DETAIL_VIEW_EVENT:
			ShowTaskDetailView(data as TaskDetailMsg);
			break;
		default:
			isSuc = false;
			break;
		}
		
		return isSuc;
	}

    void Start()
    {
		taskListTitle.text = Localization.Instance["taskListTitle"];
		taskText.text = Localization.Instance["taskText"];
    }

	/// <summary>
	/// Needs Init to have stored taskListMsg first; shows the count as current over total, for
	/// example "2/5".
	/// </summary>
	public void RefreshTaskList(TaskDropMsg msg)
	{
		dropMsg = msg;
		taskCount.text = dropMsg.taskCurrentCount + "/" + dropMsg.taskTotalCount;
		for (int i = 0; i < taskListMsg.taskList.Count; i++) 
		{
			if(dropMsg.TaskID == taskListMsg.taskList[i].taskID)
			{
				taskListMsg.taskList.Remove (taskListMsg.taskList[i]);
			}
		}
		taskListScroller.Clear ();
		taskListScroller.DataCount = taskListMsg.taskList.Count;
		taskListScroller.Init ();
		taskListScroller.UpdateListItem<TaskCellInfo>(taskListMsg.taskList);
	}

	public void Init(TaskListMsg msg)
	{
		taskListMsg = msg;
		// Init shows only the current count, without the total that RefreshTaskList adds.
		taskCount.text = msg.taskCurrentCount;
		
		taskListScroller.Clear ();
		taskListScroller.DataCount = msg.taskList.Count;
		taskListScroller.Init ();
		taskListScroller.UpdateListItem<TaskCellInfo>(msg.taskList);
	}

	private void ShowTaskDetailView (TaskDetailMsg msg)
	{
		TaskCell[] taskCells = GetComponentsInChildren<TaskCell> ();
		for (int i = 0; i < taskCells.Length; i++) {
			if(msg.detailInfo.taskID.Equals(taskCells[i].taskid))
			{
				taskCells[i].hightImage.enabled = true;
			}else{
				taskCells[i].hightImage.enabled = false;
			}
		}

		// A missing or inactive panel is loaded asynchronously, and Init runs in the callback once
		// it exists.
		if (detail == null || !detail.gameObject.activeSelf) {
            UIManager.Instance.LoadUI(TaskDetailView.PrefabPath, (GameObject ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, transform);
                detail = ui.GetComponent<TaskDetailView>();
                // Places the panel third among its siblings, which sets its drawing order in the
                // UI.
                detail.transform.SetSiblingIndex(2);
                detail.Init(msg);
            });
		} else {
			detail.Init (msg);
		}

        if (msg.detailInfo.uiPositionList != null)
        {
            for (int i = 0; i < msg.detailInfo.uiPositionList.Count; i++)
            {
                // The first position whose scene matches the current scene is used, and the rest
                // are ignored.
                if (UserData.Instance.CurrentSceneID.Equals(msg.detailInfo.uiPositionList[i].sceneId))
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_TASKMAP_EVENT, msg.detailInfo.uiPositionList[i].uiPos);
                    break;
                }
            }
        }
	}

}
