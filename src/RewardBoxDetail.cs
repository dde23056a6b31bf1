/*
 * Shows the detail panel for one reward box and parses the server text messages that feed it.
 * ShowRewardBoxDetail takes a Boxmessage and fills the name, the first two reward amounts and
 * their icons, the goods list and a countdown. It keeps the message in bosmsg, so the next call
 * can skip reloading unchanged icons and the button can send its command. The countdown runs
 * through InvokeRepeating on UpdateTimer, which ticks timetotal down and redraws it through
 * CountDown. The message classes split '^'- and '~'-separated fields, leaving any absent or empty
 * field at its default.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
public class RewardBoxDetail : MonoBehaviour {

    public Text boxName;
    public Image expImage;
    public Text exp;
    public Image goldImage;
    public Text gold;
    public UIMultiScroller GoodListScroller;

    public Text countdowntext;
    public Text countdowntime;
    public GameObject needZSImage;
    public Text gettext;
    public Text needZS;
    public Button GetBtn;
    /// <summary>
    /// Seconds left on the countdown; set from CDtimer in ShowRewardBoxDetail and lowered by one on
    /// each UpdateTimer tick.
    /// </summary>
    private int timetotal;

    /// <summary>
    /// Last message shown; it is compared with the next one to decide whether icons need reloading,
    /// and it supplies the command that Get sends.
    /// </summary>
    private Boxmessage bosmsg;
    void Awake()
    {
        needZSImage.SetActive(true);
        countdowntext.text = Localization.Instance["countdown"] + "：";
        gettext.text = Localization.Instance["lijijiesuo"];
    }
    // Use this for initialization
    void Start()
    {
        GetBtn.onClick.AddListener(Get);
    }
    /// <summary>
    /// Sends the shown box's getBoxCmd through the proxy, so ShowRewardBoxDetail must have run
    /// first or bosmsg is null.
    /// </summary>
    private void Get()
    {
        if (bosmsg.CDtimer<=0||timetotal<=0)
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(bosmsg.getBoxCmd);
        else
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(bosmsg.getBoxCmd);
    }
    /// <summary>
    /// Called every second by InvokeRepeating. Each tick removes a second and redraws. The tick
    /// that finds zero shows 00:00:00, switches to the claim label, hides needZSImage and stops
    /// every Invoke on this component, so a 2 second timer redraws at 1 and 0 and finishes on the
    /// third tick.
    /// </summary>
    private void UpdateTimer()
    {
        if (timetotal > 0)
        {
            timetotal--;
            CountDown();
        }
        else
        {
            countdowntime.text = "00:00:00";
            gettext.text = Localization.Instance["lingqu"];
            needZSImage.SetActive(false);
            CancelInvoke();
        }
    }
    /// <summary>
    /// Formats timetotal as zero-padded hh:mm:ss. For 3725, hours are 3725/3600 = 1, minutes
    /// (3725-3600)/60 = 2 and seconds 3725-3600-120 = 5, giving 01:02:05. Hours of 100 or more
    /// print with three digits.
    /// </summary>
    private void CountDown()
    {
        int p_hour = (Mathf.FloorToInt(timetotal / 3600));
        string hour = (p_hour < 10) ? ("0" + p_hour.ToString()) : p_hour.ToString();
        int min = Mathf.FloorToInt((timetotal-p_hour*3600)/60);
        string minute = (min < 10) ? ("0" + min.ToString()) : min.ToString();
        int sed = (timetotal - p_hour * 3600 - min * 60);
        string second = sed < 10 ? ("0" + sed.ToString()) : sed.ToString();
        countdowntime.text = hour + ":" + minute + ":" + second;
    }
    /// <summary>
    /// Fills the panel from a Boxmessage passed as object; the cast yields null for any other type.
    /// rewardgoldList must hold at least two entries: index 0 fills the exp slot and index 1 the
    /// gold slot.
    /// </summary>
    public void ShowRewardBoxDetail(object data)
    {
        GetBtn.interactable = true;
        Boxmessage msg = data as Boxmessage;
        boxName.text = msg.boxname;
        needZSImage.SetActive(true);
        exp.text = msg.rewardgoldList[0].number;
        gold.text = msg.rewardgoldList[1].number;
        // Stops the running timer before a new one starts, so two repeating loops never tick the
        // same timetotal.
        if (IsInvoking("UpdateTimer"))
        {
            CancelInvoke();
        }
        timetotal = msg.CDtimer;
        if (timetotal > 0)
        {
            CountDown();
            gettext.text = Localization.Instance["lijijiesuo"];
            needZS.text = msg.needZSnum;
            InvokeRepeating("UpdateTimer", 1, 1);
        }
        else
        {
            countdowntime.text = "00:00:00";
            gettext.text = Localization.Instance["lingqu"];
            needZSImage.SetActive(false);
        }
        // Icons stay hidden until they are ready. A texture is loaded only on the first show or
        // when the path differs from the previous message; otherwise the existing sprite is shown
        // again.
        expImage.enabled = false;
        goldImage.enabled = false;
        if (bosmsg == null || msg.rewardgoldList[0].iconpath != bosmsg.rewardgoldList[0].iconpath)
        {
            ResourceUtil.AsynLoadObject(this, msg.rewardgoldList[0].iconpath, (texture) => {
                Texture2D tempTexture = texture as Texture2D;
                // Wraps the whole loaded texture in a sprite with a centred pivot.
                Sprite temp = Sprite.Create(tempTexture, new Rect(0, 0, tempTexture.width, tempTexture.height), new Vector2(.5f, .5f));
                expImage.sprite = temp;
                expImage.enabled = true;
            });
        }  
        else
        {
            expImage.enabled = true;
        }
        if (bosmsg == null || msg.rewardgoldList[1].iconpath != bosmsg.rewardgoldList[1].iconpath)
        {
            ResourceUtil.AsynLoadObject(this, msg.rewardgoldList[1].iconpath, (texture) => {
                Texture2D tempTexture = texture as Texture2D;
                Sprite temp = Sprite.Create(tempTexture, new Rect(0, 0, tempTexture.width, tempTexture.height), new Vector2(.5f, .5f));
                goldImage.sprite = temp;
                goldImage.enabled = true;
            });
        }
        else
        {
            goldImage.enabled = true;
        }
        // The goods scroller is cleared every time and rebuilt only when there are goods, so an
        // empty list leaves it empty.
        GoodListScroller.Clear();
        if(msg.rewardGoodList.Count>0)
        {
            GoodListScroller.DataCount = msg.rewardGoodList.Count;
            GoodListScroller.Init();
            GoodListScroller.UpdateListItem(msg.rewardGoodList);
        }
        OpenRewardView.Instance.start = true;
        // Records when the box becomes claimable: now plus CDtimer seconds.
        OpenRewardView.Instance.getTime = DateTime.Now.AddSeconds(msg.CDtimer);
        // Stored last, so the icon comparisons above still see the previous message.
        bosmsg = msg;
    }
    public void AfterGetReward()
    {
        GetBtn.interactable = false;
    }
    // Update is called once per frame
    void Update()
    {
    }
}
public class RewardBoxDetailMsg : IMsg
{
    /// <summary>
    /// Reads cts[0] as the message type number, cts[1] as a flag where any nonzero integer means
    /// success, cts[2] as text, and cts[3] to cts[6] as a box, built only when all seven fields
    /// exist. int.Parse throws on non-numeric type or flag text.
    /// </summary>
    public RewardBoxDetailMsg(string[] cts)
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
        if (cts.Length > 6)
        {
            Box = new Boxmessage(cts[3],cts[4],cts[5],cts[6]);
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

    public Boxmessage Box { get; set; }
    #endregion
}
public class Boxmessage
{
    public string boxPos { get; private set; }

    public string boxID { get; private set; }

    public string boxname { get; private set; }

    public string haslock { get; private set; }

    public int CDtimer { get; private set; }

    public string needZSnum { get; private set; }

    public string getBoxCmd { get; private set; }

    public List<RewardgoldMsg> rewardgoldList { get; private set; }

    public List<ShopGoods> rewardGoodList { get; private set; }

    /// <summary>
    /// cts3 is a '^' list whose fields 0, 1, 2, 6 and 7 become the position, the id (also the
    /// localization key for the name), the lock text, the countdown seconds and needZSnum. cts4 and
    /// cts5 are '^' lists of reward and goods entries, with empty entries skipped, and cts6 is the
    /// command. Both lists exist even when their text is empty.
    /// </summary>
    public Boxmessage(string cts3, string cts4, string cts5, string cts6)
    {
        if(!string.IsNullOrEmpty(cts3))
        {
            string[] thisMsg = cts3.Split('^');
            if (thisMsg.Length > 0 && !string.IsNullOrEmpty(thisMsg[0]))
            {
                boxPos = thisMsg[0];
            }
            if (thisMsg.Length > 1 && !string.IsNullOrEmpty(thisMsg[1]))
            {
                boxID = thisMsg[1];
                boxname = Localization.Instance[boxID];
            }
            if (thisMsg.Length > 2 && !string.IsNullOrEmpty(thisMsg[2]))
            {
                haslock = thisMsg[2];
            }
            if (thisMsg.Length > 6 && !string.IsNullOrEmpty(thisMsg[6]))
            {
                string getTime = string.IsNullOrEmpty(thisMsg[6]) ? "" : thisMsg[6];
                // Throws on non-numeric text; when absent the countdown stays 0, which the detail
                // panel treats as claimable.
                CDtimer = int.Parse(getTime);
            }
            if (thisMsg.Length > 7 && !string.IsNullOrEmpty(thisMsg[7]))
            {
                needZSnum = thisMsg[7];
            }
                
        }
        rewardgoldList = new List<RewardgoldMsg>();
        if (!string.IsNullOrEmpty(cts4))
        {
            string[] thisMsg1 = cts4.Split('^');
            for (int i = 0; i < thisMsg1.Length; i++)
            {
                if (!string.IsNullOrEmpty(thisMsg1[i]))
                {
                    rewardgoldList.Add(new RewardgoldMsg(thisMsg1[i]));
                }
            }
        }
        rewardGoodList = new List<ShopGoods>();
        if (!string.IsNullOrEmpty(cts5))
        {
            string[] thisMsg2 = cts5.Split('^');
            for (int i = 0; i < thisMsg2.Length; i++)
            {
                if (!string.IsNullOrEmpty(thisMsg2[i]))
                {
                    rewardGoodList.Add(new ShopGoods(thisMsg2[i]));
                }
            }
        }
        if(!string.IsNullOrEmpty(cts6))
        {
            getBoxCmd = cts6;
        }
    }
}
public class RewardgoldMsg
{
    static Dictionary<string, int> nm;

    public string type { get; private set; }

    public string iconpath { get; private set; }

    public string number { get; private set; }

    /// <summary>
    /// Parses type~number; for example gold~100 gives type gold, number 100 and iconpath UI/gold.
    /// Text without a '~' throws on temp[1], and an unlisted type leaves iconpath null.
    /// </summary>
    public RewardgoldMsg(string content)
    {
        string[] temp=content.Split('~');
        type = temp[0];
        number = temp[1];
        Debug.LogWarning(type + " " + number);
        switch (type)
        {
            case "gold":
                iconpath = "UI/gold";
                break;
            case "exp":
                iconpath = "UI/NewUI/exp";
                break;
            case "mj":
                iconpath = "ICON/mj";
                break;
            case "zjs":
                iconpath = "ICON/zjs";
                break;
            case "mzhj":
                iconpath = "ICON/mzhj";
                break;
            case "yqjz":
                iconpath = "ICON/yqjz";
                break;
            case "zs":
                iconpath = "UI/zs";
                break;
            default:
                break;
        }
    }
}
public class RewardConformMsg : IMsg
{
    /// <summary>
    /// cts[2] is key^argument: the localized text for the key becomes a format template, and the
    /// argument fills its first placeholder. Without both parts RetDesc stays null. cts[3] holds
    /// the confirmation command.
    /// </summary>
    public RewardConformMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            string[] msg = cts[2].Split('^');
            if (msg.Length > 1 && !string.IsNullOrEmpty(msg[0]) && !string.IsNullOrEmpty(msg[1]))
            {
                RetDesc = string.Format(Localization.Instance[msg[0]], msg[1]);
            }
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            conformCmd = cts[3];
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

    public string conformCmd { get; set; }
    #endregion

}
public class RewardConformBackMsg : IMsg
{
    public RewardConformBackMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        // Succeed is parsed first because the description is localized only for a failed result.
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]) && !Succeed)
        {
            RetDesc = Localization.Instance[cts[2]];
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

    public string conformCmd { get; set; }
    #endregion

}
