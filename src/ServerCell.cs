/*
 * Server list row for one ServerInfo2. UpdateItemView shows the name with the number of roles held
 * on that server. A click stores the server in UserData as the business and walk server and
 * requests the port over HTTP. It then highlights this row against its siblings, raises
 * GAME_CHOOSE_SERVER_EVENT and closes the enclosing view after a short delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ServerCell : UIMultiScrollIndex
{
    private ServerInfo2 sInfo2;
    public Text nameText;
    public Text stateText;
    public Button serverBtn;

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
                // For example, server "S1" with two roles reads "S1(2)", and with none it reads
                // just "S1".
                nameText.text = sInfo2.name + "(" + ct + ")";
            }
            else
            {
                nameText.text = sInfo2.name;
            }

            // Every row gets the same localised state label, whatever the server's state.
            stateText.text = Localization.Instance["server_state_new"];
        }
    }

    void CellButtonAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        if (sInfo2 != null)
        {
            UserData.Instance.mSData.BusinessName = sInfo2.name;
            UserData.Instance.mSData.BusinessIP = sInfo2.ip;
            Debug.LogError("BusinessIP" + UserData.Instance.mSData.BusinessIP);
            UserData.Instance.mSData.BusinessPort = sInfo2.port;
            UserData.Instance.mSData.BusinessID = sInfo2.id.ToString();

            UserData.Instance.mSData.WalkIP = sInfo2.ip;
            NetManager.Instance.HttpGetPort();
            Debug.LogError(UserData.Instance.mSData.WalkPort);
        }

        // The highlight is exclusive: every sibling row is reset to normal before this one is
        // enlarged and disabled.
        ServerCell[] cs = transform.parent.GetComponentsInChildren<ServerCell>();
        for (int i = 0; i < cs.Length; i++)
        {
            cs[i].ShowNormal();
        }
        ShowHigh();

        EventCenter.HandleGameEvent(GameEventType.GAME_CHOOSE_SERVER_EVENT, null);
        StartCoroutine(Enqueue());
    }

    IEnumerator Enqueue()
    {
        yield return new WaitForSeconds(0.2f);
        // Sent up to ancestors, this reaches ServerView.CancelView. The 0.2 s wait leaves the
        // highlight visible before the view goes back to the pool.
        SendMessageUpwards("CancelView");
    }

    void ShowHigh()
    {
        serverBtn.interactable = false;
        serverBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }

    public void ShowNormal()
    {
        serverBtn.interactable = true;
        serverBtn.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
