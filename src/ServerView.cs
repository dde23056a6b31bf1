/*
 * Server selection window. Awake fills the localised labels and hooks the cancel button.
 * ShowServerList binds AccountManager.ServerList2 to the child scroller, and CancelView returns
 * the window to the UI pool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ServerView : MonoBehaviour
{

    public const string PrefabPath = "Prefabs/LoginViews/ServerView";
    UIMultiScroller multiScroller;
    public Button cancleButton;
    public Text titletext;
    public Text note;
    public Text normal;
    public Text busy;
    public Text congestion;

    void Awake()
    {
        titletext.text = Localization.Instance["servertitle"];
        note.text = Localization.Instance["selectServerTips"];
        normal.text = Localization.Instance["normal"];
        busy.text = Localization.Instance["busy"];
        congestion.text = Localization.Instance["congestion"];
        // The scroller is looked up among the children once, here, so ShowServerList must run
        // after Awake.
        multiScroller = GetComponentInChildren<UIMultiScroller>();
        cancleButton.onClick.AddListener(CancelView);
    }

    void OnEnable()
    {
    }

    public void ShowServerList()
    {
        multiScroller.Clear();
        List<ServerInfo2> tdata = AccountManager.Instance.ServerList2;
        multiScroller.DataCount = tdata.Count;
        multiScroller.Init();
        multiScroller.UpdateListItem<ServerInfo2>(tdata);
    }

    /// <summary>
    /// Reached both from the cancel button and from ServerCell through SendMessageUpwards.
    /// </summary>
    public void CancelView()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
}
