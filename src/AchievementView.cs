/*
 * Shows an achievement list in a scroller beside a detail panel for the selected entry.
 * Init(AchievementMsg) keeps the message, reduces its entries to one per task name, and sends the
 * first kept entry's command through SembleNotifyProxy before it fills the scroller. A
 * GAME_SHOW_TASK_DETAIL_VIEW_EVENT highlights the matching cell, and Init(TaskDetailMsg) then
 * fills the name, description, rewards and abandon button. Abandoning sends the entry's cancel
 * command, removes the entry by id from the kept list and rebuilds the scroller.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class AchievementView : MVCBehavior {

	public const string PrefabPath = "Prefabs/Communication/AchievementView";
	public UIMultiScroller taskListScroller;
	public Button closeBtn;
	public GameObject taskListScrollercontent;
	
	public Text titletxt;

	private AchievementMsg achievementMsg;
	private TaskDetailView detail;
	private TaskDetailMsg taskDetialMsg;

	/// <summary>
	/// Static, so the last highlighted id is shared by every instance of this view and outlives it.
	/// </summary>
	private static string currentachieveID = null;
	public Text taskName;
	public Text taskDesc;
	public Text expText;
	public Text goldText;
	public GameObject expImage;
	public GameObject goldImage;
	public GameObject rewardItem;
	public Transform itemParent;
	public Button abandonButton;
	public Text abandonText;

	/// <summary>
	/// Returns true only for the detail event; every other type reports false to the caller.
	/// </summary>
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

	private void RefreshTaskList(object data)
	{
		// Stays disabled until Init(TaskDetailMsg) shows a detail whose cancel command is present.
		abandonButton.interactable = false;
		
		// The cast needs data to be a string; entry ids are compared through ToString.
		string tID = (string)data;
		for (int i = 0; i < achievementMsg.taskList.Count; i++) 
		{
			if(tID == achievementMsg.taskList[i].taskID.ToString())
			{
				achievementMsg.taskList.Remove (achievementMsg.taskList[i]);
			}
		}
		
		RefreshAndSort();

	}
	
	private void RefreshAndSort()
	{

		// When the last entry is removed the scroller is emptied.
		if (achievementMsg.taskList.Count == 0) 
		{
			taskListScroller.Clear ();
			return;
		}

    	
		UIScroller (Sort());
	}
	
	/// <summary>
	/// Keeps one entry per task name, the one with the smallest taskID, in the order each name
	/// first appears; for example (A,5), (B,2), (A,3) becomes (A,3), (B,2).
	/// </summary>
	private List<AchieveCellInfo> Sort()
	{
		List<AchieveCellInfo> temptaskList = new List<AchieveCellInfo> ();


		foreach(var x in achievementMsg.taskList.GroupBy(x => x.taskName))
		{
			foreach(var a in x.OrderBy(a=>a.taskID))
			{
				temptaskList.Add(a);
				// The break stops after the first, smallest-id entry of the group.
				break;
			}
		}

		return temptaskList;
	}
	/// <summary>
	/// The scroller is cleared, given its item count, initialised and then filled, in the same
	/// order used by the other scrollers here.
	/// </summary>
	private void UIScroller(List<AchieveCellInfo> temptaskList)
	{
		taskListScroller.Clear ();
		taskListScroller.DataCount = temptaskList.Count;
		taskListScroller.Init ();
		taskListScroller.UpdateListItem<AchieveCellInfo>(temptaskList);
	}

	public void Init(AchievementMsg msg)
	{
		achievementMsg = msg;
		List<AchieveCellInfo> temptaskList = Sort ();

		// An empty list sends no command.
		if (temptaskList.Count > 0)
		{
			ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(temptaskList[0].command);
		}

		UIScroller (temptaskList);
	}

	// Use this for initialization
	void Start () {
		closeBtn.onClick.AddListener (close);
		titletxt.text = Localization.Instance["Achievetext"];
		abandonButton.onClick.AddListener(AbandonAction);
	}

	private void AbandonAction()
	{
		SoundManager.Instance.playTouchButtonSound();
		ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(taskDetialMsg.detailInfo.cancleCommand);
		
		RefreshTaskList(taskDetialMsg.detailInfo.taskID);
	}

	private void close()
	{
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
	}
	

	/// <summary>
	/// The cell's taskid is compared with achieveID, not taskID; only the match is highlighted and
	/// its id recorded.
	/// </summary>
	private void ShowTaskDetailView(TaskDetailMsg msg)
	{
		TaskCell[] taskCells = taskListScrollercontent.GetComponentsInChildren<TaskCell>();
		for (int i = 0; i < taskCells.Length; i++) {
			if(msg.detailInfo.achieveID.Equals(taskCells[i].taskid) )
			{
				taskCells[i].hightImage.enabled = true;
				currentachieveID = msg.detailInfo.achieveID;
			}else{
				taskCells[i].hightImage.enabled = false;
			}
		}
		
		Init(msg);

	}
	
	public void Init(TaskDetailMsg msg)
	{
		taskDetialMsg = msg;
		taskName.text = msg.detailInfo.TaskName;
		// Two full-width spaces indent the first line of the description.
		taskDesc.text = "　　" + msg.detailInfo.taskDesc;
		if (msg.detailInfo.hasExp) {
			expImage.SetActive(true);
			expText.text = msg.detailInfo.rewardExp;
		}else{
			expImage.SetActive(false);
		}
		if (msg.detailInfo.hasGold) {
			goldImage.SetActive(true);
			goldText.text = msg.detailInfo.rewardGold;
		}else{
			goldImage.SetActive(false);
		}
		
		
		// Gap added between reward items; with an item width of 80 the x positions are 0, 120,
		// 240.
		float itemWidth = 40f;
		
		itemParent.ClearChild();
		for (int i = 0; i < msg.detailInfo.rewardList.Count; i++)
		{
			GameObject go = Instantiate<GameObject>(rewardItem);
			go.SetActive(true);
			RectTransform rt = go.transform as RectTransform;
			rt.SetParent(itemParent);
			// As in the task detail panel, localScale is reset here after parenting.
			rt.localScale = Vector3.one;
			rt.anchoredPosition = new Vector2((rt.sizeDelta.x + itemWidth) * i, 0);
			
			ShopItem item = go.GetComponent<ShopItem>();
			item.UpdateItemView(msg.detailInfo.rewardList[i]);
		}
		
		
		//检查是否有放弃任务命令
		if (string.IsNullOrEmpty(taskDetialMsg.detailInfo.cancleCommand))
		{
			abandonButton.gameObject.SetActive(false);
		}
		else
		{
			abandonButton.gameObject.SetActive(true);
			// Re-enables the button that RefreshTaskList disabled after an earlier abandon.
			abandonButton.interactable = true;
			
			abandonText.text = Localization.Instance[taskDetialMsg.detailInfo.cmdName];
			abandonText.text = Localization.Instance[taskDetialMsg.detailInfo.cmdName];
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
