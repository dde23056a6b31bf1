using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One teammate's details and equipment, with the team orders: the leader may promote him to leader
/// ("zdts playerID"), put him out ("zdtc playerID") or dissolve the team ("zdjs"); anyone may leave
/// ("zdlk") or add him as a friend. The command texts are chosen here.
/// </summary>
public class TeamManagerView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/TeamManager";

    public Text rightText;
    public Text posText;
    public RoleHasEquiped roleHasEquiped;
    public Button promoteButton;
    public Button takeOutButton;
    public Button dissolveButton;
    public Button leaveButton;
    public Button addFriendButton;
    public Button closeButton;

    private TeamManagerViewMsg mMsg;

    void Awake()
    {
        promoteButton.onClick.AddListener(() => Order("zdts " + mMsg.playerID));
        takeOutButton.onClick.AddListener(() => Order("zdtc " + mMsg.playerID));
        dissolveButton.onClick.AddListener(() => Order("zdjs"));
        leaveButton.onClick.AddListener(() => Order("zdlk"));
        addFriendButton.onClick.AddListener(AddFriend);
        closeButton.onClick.AddListener(Close);
    }

    /// <summary>
    /// The teammate's equipment is asked for at once; it comes back through InitEquip. The player
    /// leads when no teammate does.
    /// </summary>
    public void Init(TeamManagerViewMsg msg)
    {
        mMsg = msg;
        rightText.text = msg.rightState;
        posText.text = msg.roomName;
        addFriendButton.gameObject.SetActive(!msg.isFriend);
        bool meHeader = true;
        List<TeamInfo> mates = ProxyManager.Instance.RetrieveProxy<TeamProxy>().teamInfoList;
        for (int i = 0; i < mates.Count; i++)
        {
            if (mates[i].isHeader)
            {
                meHeader = false;
            }
        }
        IsMeHeader(meHeader);
        ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestEquipedEquipInfo(msg.playerID);
    }

    public void InitEquip(PlayerAttriMsg info)
    {
        roleHasEquiped.Init(info);
    }

    public void IsMeHeader(bool isMeHeader)
    {
        promoteButton.gameObject.SetActive(isMeHeader);
        takeOutButton.gameObject.SetActive(isMeHeader);
        dissolveButton.gameObject.SetActive(isMeHeader);
    }

    private void Order(string cmd)
    {
        SoundManager.Instance.playTouchButtonSound();
        NetManager.Instance.SendBusinessContent(cmd, true);
        Close();
    }

    private void AddFriend()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestAddFriend(mMsg.playerID);
        addFriendButton.gameObject.SetActive(false);
    }

    private void Close()
    {
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
}
