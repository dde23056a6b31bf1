/*
 * Server list row that selects a server for the role screen. UpdateItemView shows the name and
 * role count, picks a default when nothing is chosen, and keeps the highlight in step with
 * UserData's BusinessID. A click highlights the row and sends GetRoleListByServer and
 * ShowCurrentServer to ancestor components before storing the selection. SelectServerData is the
 * one place here that writes the chosen server into UserData.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Server list entry. The first server in ServerList2 is selected on its own when its row is drawn and no server is chosen yet.
/// </summary>
public class ServerItem : UIMultiScrollIndex
{
    private ServerInfo2 sInfo2;
    public Text nameText;
    public Text stateText;
    public Button serverBtn;
    public Image highimage;

    void Start()
    {
        serverBtn.onClick.AddListener(CellButtonAction);
    }

    public override void UpdateItemView(object data)
    {
        if (data is ServerInfo2)
        {
            sInfo2 = data as ServerInfo2;

            int ct = AccountManager.Instance.GetSomeoneServerRoleDic[sInfo2.id].Count;
            if (ct > 0)
            {
                nameText.text = sInfo2.name + "(" + ct + ")";
            }
            else
            {
                nameText.text = sInfo2.name;
            }
        }
        // After SelectServerData fills BusinessID, the check below matches this row, so the
        // auto-selected row stays highlighted.
        if (string.IsNullOrEmpty(UserData.Instance.mSData.BusinessID) && sInfo2.id == AccountManager.Instance.ServerList2[0].id)
        {
            ShowHigh();
            SelectServerData();
            SendMessageUpwards("ShowCurrentServer", sInfo2.name);
        }
        // The id is compared as text: id 3 matches a BusinessID of "3". Each redraw of a recycled
        // row sets its highlight afresh.
        if (UserData.Instance.mSData.BusinessID == sInfo2.id.ToString()) ShowHigh();
        else ShowNormal();
    }

    void CellButtonAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ServerItem[] cs = transform.parent.GetComponentsInChildren<ServerItem>();
        for (int i = 0; i < cs.Length; i++)
        {
            cs[i].ShowNormal();
        }
        ShowHigh();
        // SendMessageUpwards calls the named method on components of this object and its
        // ancestors. By default Unity logs an error if no receiver exists.
        SendMessageUpwards("GetRoleListByServer", sInfo2.id);
        SendMessageUpwards("ShowCurrentServer", sInfo2.name);
        SelectServerData();
    }


    void SelectServerData()
    {
        if (sInfo2 != null)
        {
            UserData.Instance.mSData.BusinessName = sInfo2.name;
            UserData.Instance.mSData.BusinessIP = sInfo2.ip;
            Debug.LogError("BusinessIP" + UserData.Instance.mSData.BusinessIP);
            UserData.Instance.mSData.BusinessPort = sInfo2.port;
            UserData.Instance.mSData.BusinessID = sInfo2.id.ToString();

            // The walk server shares the business IP, and its port is fetched separately through
            // HttpGetPort.
            UserData.Instance.mSData.WalkIP = sInfo2.ip;
            NetManager.Instance.HttpGetPort();
        }
    }

    void ShowHigh()
    {
        serverBtn.interactable = false;
        highimage.enabled = true;

    }

    public void ShowNormal()
    {
        serverBtn.interactable = true;
        highimage.enabled = false;
    }
}
