/*
 * Detail panel for one task. Init(TaskDetailMsg) fills the name, the indented description,
 * optional exp and gold rows, a horizontal row of reward items, and an abandon button shown only
 * when the task has a cancel command. Abandoning sends that command through SembleNotifyProxy,
 * raises GAME_REFRESH_ACHIEVE_LIST_EVENT with the task id, and returns the panel to UIManager's
 * queue under PrefabPath.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskDetailView : MonoBehaviour {

	public const string PrefabPath = "Prefabs/Task/TaskDetailView";

	public Button closeButton;
	public Button abandonButton;
    public Text abandonText;

    public Text taskName;
	public Text taskDesc;
    public Image expimage;
	public Text expText;
    public Image goldimage;
	public Text goldText;
	public GameObject rewardItem;
	public Transform itemParent;

    private TaskDetailMsg taskDetialMsg;

    private TaskListView taskListView;
    public Text btn;
    
    void Start () {
		closeButton.onClick.AddListener (CloseAction);

        abandonButton.onClick.AddListener(AbandonAction);
        btn.text = Localization.Instance["t007"];
        // Finds the first TaskListView anywhere under the same root object, or null if there is
        // none.
        taskListView = transform.root.GetComponentInChildren<TaskListView>();
	}

    private void CloseAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    //放弃任务
    private void AbandonAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(taskDetialMsg.detailInfo.cancleCommand);

        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_ACHIEVE_LIST_EVENT, taskDetialMsg.detailInfo.taskID);

        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

	public void Init(TaskDetailMsg msg)
	{
		taskDetialMsg = msg;
		taskName.text = msg.detailInfo.TaskName;
		// Two full-width spaces indent the first line of the description.
		taskDesc.text = "　　" + msg.detailInfo.taskDesc;
		if (msg.detailInfo.hasExp) {
            expimage.gameObject.SetActive(true);
			expText.text = msg.detailInfo.rewardExp;
		} else {
            expimage.gameObject.SetActive(false);
        }
		if (msg.detailInfo.hasGold) {
            goldimage.gameObject.SetActive(true);
            goldText.text = msg.detailInfo.rewardGold;
		} else {
            goldimage.gameObject.SetActive(false);
        }


        itemParent.ClearChild();
        float itemWidth = 40f;
        for (int i = 0; i < msg.detailInfo.rewardList.Count; i++)
        {
            // rewardItem is a template that is cloned and then activated, so the template itself
            // can stay inactive.
            GameObject go = Instantiate<GameObject>(rewardItem);
            go.SetActive(true);

            RectTransform rt = go.transform as RectTransform;
            rt.SetParent(itemParent);
            rt.localScale = Vector3.one;
            // Each item is offset by its own width plus 40; with a width of 60 the x positions are
            // 0, 100, 200.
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
            // Without a cmdName the label keeps whatever text it already had.
            if (!string.IsNullOrEmpty(taskDetialMsg.detailInfo.cmdName))
            {
                abandonText.text = Localization.Instance[taskDetialMsg.detailInfo.cmdName];
            }
        }
	}
}
