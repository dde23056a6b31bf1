/*
 * Displays the friend list in a UIMultiScroller and closes through UIManager. Init rebuilds the
 * scroller from a FriendListMsg. An add-or-delete result event does not patch the list: it asks
 * CityFriendMenus to reload it.
 */
using UnityEngine;
using UnityEngine.UI;

//好友列表界面
public class FriendListView : MVCBehavior
{
    public const string PrefabPath = @"Prefabs/Communication/FriendListView";
    public UIMultiScroller multiScroller;
    public Button closeButton;
    RectTransform rectrans;

    public Text titleTxt;

    bool isOn=false;



    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool flag = true;
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_OTHER_EQUIP_ADD_REMOVE_STATE_EVENT:
                // The payload is cast but not read; Refresh ignores the message contents.
                Refresh(data as RetAddOrDeleteFriendMsg);
                break;
            default:
                flag = false;
                break;
        }
        return flag;
    }

    private void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath,gameObject);
    }

    public void Refresh(RetAddOrDeleteFriendMsg msg)
    {
        // The flag is always true here, so LookFriendList always receives true.
        isOn = true;
        CityFriendMenus._instance.LookFriendList(isOn);
    }

    void Awake()
    {
        this.closeButton.onClick.AddListener(Close);
        titleTxt.text = Localization.Instance["privateText"];
    }

    public void Init(FriendListMsg msg)
    {
        // The scroller is always cleared. It is sized and filled only when the list has entries,
        // so an empty list leaves it blank.
        this.multiScroller.Clear();
        if (msg.friendList.Count > 0) {
            this.multiScroller.DataCount = msg.friendList.Count;
            this.multiScroller.Init();
            this.multiScroller.UpdateListItem<FriendInfo>(msg.friendList);
        }
    }

    public void ShowAnimation()
    {
    }

    public void HiddenAnimation()
    {
    }
}
