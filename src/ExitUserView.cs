/*
 * Lists the account's existing roles per server during login. ShowExitUsers sets the localized
 * texts and runs ShowOrderByPing, which fills the server scroller from AccountManager's server
 * list and then loads roles for the first server through GetRoleListByServer. That method rebuilds
 * the role scroller and, while the role count is below HeroShowViews.maxRoleCount, moves the
 * create-role button into the item container just after the last role cell. Closing puts the
 * button back under the role scroller and hands this view to UIManager under PrefabPath.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ExitUserView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/LoginViews/ExitUserView";
    public UIMultiScroller multiScroller;
    public UIMultiScroller severScroller;
    public Button CreateRoleButton;
    public Text CreateRoleBtnText;
    [SerializeField]
    public Button closeButton;
    public Text exitUserViewTitle;
    public Text exitUserViewDesc;
    public GameObject desc;
    public GameObject serverList;
    public Text currentServer;
    public Transform ExitUserItemParent;
    public Text SelectServer;

    void Start()
    {
        closeButton.onClick.AddListener(CloseButtonAction);
        CreateRoleButton.onClick.AddListener(CreateRole);
        SelectServer.text = Localization.Instance["SelectServer"];
    }
    public void ShowExitUsers()
    {
        multiScroller.Clear();
        exitUserViewTitle.text = Localization.Instance["exitUserViewTitle"];
        exitUserViewDesc.text = Localization.Instance["exitUserViewDesc"];
        CreateRoleButton.gameObject.SetActive(true);
        CreateRoleBtnText.text = Localization.Instance["createRole"];
        ShowServerList();
    }

    private void ShowServerList()
    {
        ShowOrderByPing();
    }

    public void ShowOrderByPing()
    {
        serverList.SetActive(true);
        List<ServerInfo2> serverinfos = AccountManager.Instance.ServerList2;
        severScroller.Clear();
        // The list starts with no server chosen, so that drawing its first row selects it.
        UserData.Instance.mSData.BusinessID = null;
        severScroller.DataCount = serverinfos.Count;
        severScroller.Init();
        severScroller.UpdateListItem(serverinfos);
        // The roles shown first belong to whichever server sits first in ServerList2.
        GetRoleListByServer(serverinfos[0].id);
    }
    public void GetRoleListByServer(int serverid)
    {
        // The button is parked under the role scroller and hidden before anything else, so a null
        // role list returns with the button hidden and the role scroller empty.
        CreateRoleButton.transform.SetParent(multiScroller.transform);
        CreateRoleButton.gameObject.SetActive(false);
        multiScroller.Clear();
        List<RoleMsg> roles = AccountManager.Instance.GetSomeoneServerRoleDic[serverid];
        if (roles == null)
        {
            return;
        }
        if (roles.Count > 0)
        {
            multiScroller.DataCount = roles.Count;
            multiScroller.Init();
            multiScroller.UpdateListItem(roles);
        }

        if (roles.Count < HeroShowViews.maxRoleCount)
        {
            CreateRoleButton.gameObject.SetActive(true);
            CreateRoleButton.transform.SetParent(ExitUserItemParent);
            // The button takes the slot after the last role cell; for example, 3 roles with
            // cellWidth 200 and Spacing.x 20 put it at x = 3 * 220 = 660, and its y is kept.
            CreateRoleButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(roles.Count * ( multiScroller.cellWidth + multiScroller.Spacing.x), CreateRoleButton.GetComponent<RectTransform>().anchoredPosition.y);
            // The container is widened by one extra cell, to 4 * 220 = 880 in that example, so the
            // button lies inside the scroll area.
            ExitUserItemParent.GetComponent<RectTransform>().sizeDelta = new Vector2((roles.Count + 1) * (multiScroller.cellWidth + multiScroller.Spacing.x), ExitUserItemParent.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            CreateRoleButton.gameObject.SetActive(false);
            // At the role limit the button stays hidden and the container only spans the role
            // cells.
            ExitUserItemParent.GetComponent<RectTransform>().sizeDelta = new Vector2(roles.Count * (multiScroller.cellWidth + multiScroller.Spacing.x), ExitUserItemParent.GetComponent<RectTransform>().sizeDelta.y);
        }
    }

    void IputButtonAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.LoadUI("Prefabs/LoginViews/LoginInputView", (ob) =>
        {
            UIManager.Instance.ResetUILocalPosition(ob, this.transform.parent.transform);
        });
    }

    void CreateRole()
    {
        LoadSceneUtil.LoadScene("2.Select");
    }

    void CloseButtonAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // The button is moved out under ExitUserItemParent only when it is shown, so only then is
        // it returned to the role scroller before the view is handed back.
        if(CreateRoleButton.gameObject.activeSelf)
        {
            CreateRoleButton.transform.SetParent(multiScroller.transform);
            CreateRoleButton.gameObject.SetActive(false);
        }
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    public void ShowCurrentServer(string name)
    {
        currentServer.text = name;
    }

}
