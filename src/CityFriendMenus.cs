/*
 * Runs the town screen's top-right menu. On Start it publishes itself in _instance, shows the
 * scene name, plays the background music, sets the task reminder and wires the task button. Friend
 * list requests go through CommunicationProxy, and the friend list view is loaded from or returned
 * to UIManager under one prefab path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 城镇界面的右上角菜单

/// </summary>
public class CityFriendMenus : MonoBehaviour 
{
    /// <summary>
    /// Set in Start and never cleared here, so it points at the last instance that started.
    /// </summary>
    public static CityFriendMenus _instance;

    public Text cityNameText;         //当前城镇的名字

	//任务列表
	public Button taskMenu;

	public CityViews cityviews;

	public Image taskTipbk ; // 任务提示

    //好友列表界面
    FriendListView friendListView;

    

    void Start()
    {
        _instance = this;
        RefreshRoomInfo();

        taskMenu.onClick.AddListener(LookTaskList);

		StartCoroutine(check());
    }

	//刚进来 消息不能接收  延时请求 收到邀请组队消息 就去打开 弹窗
	IEnumerator check()
	{
		yield return new WaitForSeconds (0.5f);

		List<TeamInfo> mateList = ProxyManager.Instance.RetrieveProxy<TeamProxy>().teamInfoList;
		// Only a non-empty team info list raises the invite event, and the list itself is passed
		// as the event data.
		if (mateList.Count >0) {
			
			EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_ACCEPT_INVITE_EVENT, mateList);
		}


	}

    public void RefreshRoomInfo()
    {
		cityNameText.text = ProxyManager.Instance.RetrieveProxy<LoginProxy>().EGameMsg.SInfo.SceneName;
		SoundManager.Instance.PlayGroundMusic (UserData.Instance.BkMusic);

        //判断是否有任务可以完成

		//有任务可以完成就提示否则关闭提示

		if (UserData.Instance.haveTask)
        {
			taskTipbk.enabled = true;
        }
        else
        {
			taskTipbk.enabled = false;
        }
    }

	

	void LookTaskList()
    {
		SoundManager.Instance.playTouchButtonSound ();
        ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestTaskList();
		// Clearing the flag keeps the reminder hidden on later RefreshRoomInfo calls too.
		UserData.Instance.haveTask = false;

		taskTipbk.enabled = false;
		
    }
    /// <summary>
    /// 查看好友列表

    /// </summary>
    public void LookFriendList(bool isOpen)
    {
		SoundManager.Instance.playTouchButtonSound ();
        if (isOpen)
        {
            ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestFriendList();
        }
        else
        {
            if (friendListView != null && friendListView.gameObject.activeSelf)
            {
                friendListView.ShowAnimation();
            }
        }
    }

    void ShowHotPointListView(object data)
    {
        // Loads only when no view exists or it is inactive. data is cast with as, so anything
        // other than a FriendListMsg reaches Init as null.
        if (friendListView == null || !friendListView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Communication/FriendListView", (GameObject ui) =>
            {
                UIManager.Instance.ResetUILocalPosition(ui, transform);

                friendListView = ui.GetComponent<FriendListView>();
                friendListView.Init(data as FriendListMsg);
            });
        }
    }

    void CloseHotPointListView()
    {
        if (friendListView != null && friendListView.gameObject.activeInHierarchy)
        {
            UIManager.Instance.Enqueue("Prefabs/Communication/FriendListView", friendListView.gameObject);
        }
    }
}
