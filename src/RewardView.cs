/*
 * Runs the reward window: three tab buttons, a scroller of reward boxes, gold and diamond totals
 * and an embedded RewardBoxDetail panel. Init fills everything from a RewarsViewMsg. Tab clicks
 * ask the server for that tab's list with a reward_daily command. HandleEvent routes money
 * updates, box detail replies and claim confirmations. cuttentRewardBtnType holds the open tab and
 * is shared by the click handler, the post-claim refresh and Close, while RewarsViewMsg and
 * BoxRewardItemInfo parse the server text the window shows.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;
public class RewardView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Reward/RewardView";

    public Button close;

    public Text Title;

    public Text Gold;

    public Text Diamond;

    public UIMultiScroller boxListScroller;
    /// <summary>
    /// Index of the open tab, 0 to 2; it starts at 0 and Close resets it to 0, matching the
    /// highlight that OnEnable turns on.
    /// </summary>
    private int cuttentRewardBtnType;

    public Button[] Btns;

    private RewarsViewMsg Rmsg;

    public Image[] highImage;
    public Text[] Btnsname;

    void Awake()
    {
        close.onClick.AddListener(Close);
        // Copying i into n gives each listener its own index; capturing i directly would make
        // every button pass 3. Btns, highImage and Btnsname need at least three entries.
        for (int i = 0; i < 3; i++)
        {
            int n = i;
            Btns[i].onClick.AddListener(()=> { BtnsOnClick(n); });
        }
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        highImage[0].enabled = true;
    }
    void Start()
    {
        Btnsname[0].text = Localization.Instance["dailyjl"];
        Btnsname[1].text = Localization.Instance["swjl"];
        Btnsname[2].text = Localization.Instance["resjl"];
    }
    private void Btnsinvoke()
    {
        for (int i = 0; i < 3; i++)
        {
            Btns[i].interactable = true;
        }
    }
    /// <summary>
    /// Clicking the open tab only shows a tip. Any other tab moves the highlight and sends
    /// reward_daily followed by the RewardBtnType name for that index, so index 1 sends the name of
    /// the member whose value is 1, or the number itself if no member has that value.
    /// </summary>
    private void BtnsOnClick(int n)
    {
        SoundManager.Instance.playTouchButtonSound();
        if (n != cuttentRewardBtnType)
        {
            for (int i = 0; i < 3; i++)
            {
                if(i==n)
                    highImage[i].enabled = true;
                else
                    highImage[i].enabled = false;
            }
            cuttentRewardBtnType = n;
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("reward_daily " + ((RewardBtnType)n).ToString());
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["hasshowcurrentmsg"]);
        }
    }
    /// <summary>
    /// Runs after a claim is confirmed. It clears the list, resets the selected box to 0, disables
    /// the detail panel's claim button and requests the current tab again, so the server sends a
    /// fresh list.
    /// </summary>
    private void ReFreshRewardBtnType()
    {
        ViewUtil.ShowSuccFloatTip(Localization.Instance["rewardSucc"]);
        boxListScroller.Clear();
        BoxRewardItem.currentClick = 0;
        RewardBoxDetail.AfterGetReward();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("reward_daily " + ((RewardBtnType)cuttentRewardBtnType).ToString());
    }
    /// <summary>
    /// Resets the tab and every highlight so the next opening starts at tab 0, then passes the
    /// object to UIManager.Enqueue under PrefabPath.
    /// </summary>
    private void Close()
    {
        cuttentRewardBtnType = 0;
        for (int i = 0; i < 3; i++)
        {
            highImage[i].enabled = false;
        }
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    public RewardBoxDetail RewardBoxDetail;

    private GetReward getRewardView;

    /// <summary>
    /// The first box after sorting by position becomes the selected one. The detail panel is filled
    /// from msg.Box even when the box list is empty.
    /// </summary>
    public void Init(RewarsViewMsg msg)
    {
        Title.text = Localization.Instance["jiangli"];
        Gold.text = msg.goldNumber;
        Diamond.text = msg.diamondNumber;
        boxListScroller.Clear();
        if (msg.boxList.Count>0)
        {
            boxListScroller.DataCount = msg.boxList.Count;
            boxListScroller.Init();
            boxListScroller.UpdateListItem(msg.boxList);
            BoxRewardItem.currentClick = msg.boxList[0].pos;
        }
        RewardBoxDetail.ShowRewardBoxDetail(msg.Box);
        Rmsg = msg;
    }
    private void ReflashBoxList(string boxID)
    {
        for (int i = 0; i < Rmsg.boxList.Count; i++)
        {
            if (Rmsg.boxList[i].boxID == boxID)
            {
                Rmsg.boxList.RemoveAt(i);
                break;
            }
        }
        Rmsg.boxList[0].isNo1 = true;
        boxListScroller.DataCount = Rmsg.boxList.Count;
        boxListScroller.Init();
        boxListScroller.UpdateListItem(Rmsg.boxList);
        BoxRewardItem.currentClick = Rmsg.boxList[0].pos;
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Returns true for the three events handled here and false for any other, so the caller can
    /// tell whether the event was consumed.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool result = true;
        switch (eventtype)
        {
            case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
                NotifyMoneyChangeMsg temp = data as NotifyMoneyChangeMsg;
                Diamond.text = temp.diamondNumber;
                Gold.text = temp.goldNumber;
                break;
            case GameEventType.GAME_SHOW_REWARD_BOX_DETAIL_EVENT:
                RewardBoxDetail.ShowRewardBoxDetail(data);
                break;
            case GameEventType.GAME_SHOW_REWARD_SECOND_CONFORM_BACK_EVENT:
                ReFreshRewardBtnType();
                break;
            default:
                result = false;
                break;
        }
        return result;
    }
    private void ShowGetReward(RewardConformMsg msg)
    {
    }
}
public class RewarsViewMsg : IMsg
{

    /// <summary>
    /// cts[0] to cts[2] are the type, the success flag (nonzero means success) and the text, and
    /// cts[3] is gold^diamond. cts[4] is a '^' list of box entries, sorted by pos ascending with
    /// the first marked isNo1; if it holds only empty entries, the list is empty and boxList[0]
    /// throws. cts[5] to cts[8] form the detail box, built only when nine fields exist.
    /// </summary>
    public RewarsViewMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            this.Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] thisMsg = cts[3].Split('^');
            if (thisMsg.Length > 0 && !string.IsNullOrEmpty(thisMsg[0]))
            { goldNumber = thisMsg[0]; }
            if (thisMsg.Length > 1 && !string.IsNullOrEmpty(thisMsg[1]))
            { diamondNumber = thisMsg[1]; }
        }
        boxList = new List<BoxRewardItemInfo>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] thisMsg1 = cts[4].Split('^');
            for (int i = 0; i < thisMsg1.Length; i++)
            {
                if (!string.IsNullOrEmpty(thisMsg1[i]))
				{
					boxList.Add(new BoxRewardItemInfo(thisMsg1[i]));
				}
            }
            boxList = boxList.OrderBy(s => s.pos).ToList();
            boxList[0].isNo1 = true;
        }
        if(cts.Length>8)
        {
            Box = new Boxmessage(cts[5],cts[6],cts[7],cts[8]);
        }
    }

    #region IMsg implementation
    NetMessageType netType;
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }


    public string RetDesc { get; set; }

    public string goldNumber { get; private set; }

    public string diamondNumber { get; private set; }

    public List<BoxRewardItemInfo> boxList { get; private set; }

    public Boxmessage Box { get; set; }
    #endregion

}
public class BoxRewardItemInfo
{
	static Dictionary<string, int> np;
	public int pos{ get; private set;}

	public string boxID{ get; private set;}

	public string type{ get; private set;}

    public string iconPath { get; private set; }
	
	public bool haslock{ get; private set;}

    public string gradeIcon{ get; private set;}

	public string lookCmd{ get; private set;}

    public bool isNo1 { get; set; }

	/// <summary>
	/// Parses pos~boxID~lock~grade~command. For 3~goldlei~0~2~cmd this gives pos 3, iconPath
	/// ICON/bx_level_1, haslock true because the lock field is 0, gradeIcon ICON/Reward/grade_3 and
	/// lookCmd cmd. Unknown ids fall back to bx_level_1 and unknown grades to grade_2. A
	/// non-numeric pos or lock field throws.
	/// </summary>
	public BoxRewardItemInfo(string content)
	{
		string[] sep=content.Split('~');
        if (sep.Length > 0 && !string.IsNullOrEmpty(sep[0]))
        {
            pos = int.Parse(sep[0]);
        }
        if (sep.Length > 1 && !string.IsNullOrEmpty(sep[1]))
        {
            boxID = sep[1];
            switch (boxID)
            {
                case "caolei":
                case "explei":
                case "yqjzlei":
                case "yulei":
                    iconPath = "ICON/bx_level_5";
                    break;
                case "czlei":
                case "kuanglei":
                case "swblei":
                    iconPath = "ICON/bx_level_3";
                    break;
                case "fumolei":
                case "goldlei":
                    iconPath = "ICON/bx_level_1";
                    break;
                case "meatlei":
                case "mjlei":
                    iconPath = "ICON/bx_level_7";
                    break;
                case "zslei":
                    iconPath = "ICON/bx_level_9";
                    break;
                default:
                    iconPath = "ICON/bx_level_1";
                    break;
            }
        }
        if (sep.Length > 2 && !string.IsNullOrEmpty(sep[2]))
        {
            haslock = int.Parse(sep[2])==0;
        } 
        if (sep.Length > 3 && !string.IsNullOrEmpty(sep[3]))
        {
            switch (sep[3])
            {
                case "1":
                    gradeIcon = string.Format("ICON/Reward/grade_2");
                    break;
                case "2":
                    gradeIcon = string.Format("ICON/Reward/grade_3");
                    break;
                case "3":
                    gradeIcon = string.Format("ICON/Reward/grade_4");
                    break;
                default:
                    gradeIcon = string.Format("ICON/Reward/grade_2");
                    break;
            }
        }
        if (sep.Length > 4 && !string.IsNullOrEmpty(sep[4]))
        {
            lookCmd = sep[4];
        }
	}
}
