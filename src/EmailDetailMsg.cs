using System;
using System.Collections.Generic;
/// <summary>
///邮件详情
/// </summary>
public class EmailDetailMsg : IMsg
{
    #region
    /// <summary>
    /// 邮件详情发送消息类型
    /// </summary>
    private NetMessageType netType;
    #endregion

    #region Constructor Method
    /// <summary>
    /// 处理返回消息体
    /// </summary>
    /// <param name="cts"></param>
    public EmailDetailMsg(string[] cts)
    {
        // Fields are positional: 0 message type, 1 success flag, 2 return text, 3 mail id, 4 type
        // key, 5 body, 6 state, 7 claim command, 8 attached goods. A missing or empty field
        // leaves the default value.
        if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero number counts as success; only "0" means failure, and non-numeric text
            // throws.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            mailId = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            mailtitle = cts[4];
            Debug.LogError("title " + mailtitle);
            // The title field must be an exact EmailType name, since Enum.Parse throws on anything
            // else; the same raw key is then used for the localized title.
            emailType = (EmailType)Enum.Parse(typeof(EmailType), mailtitle);
            mailTitle = Localization.Instance[mailtitle];
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            // This relies on field 4 having been parsed first; with no title, emailType keeps its
            // default value.
            if (emailType == EmailType.Gold)
            {
                // Gold body is "textKey^nameKey^amount"; the localized text key is a format string
                // taking the colored name as {0} and the amount as {1}.
                string[] array = cts[5].Split('^');
                hasgold = true;
                goldNum = array[2];
                // A non-empty field 7 later replaces it.
                getcmd = string.Format("getem {0} {1}, {2}", mailtitle, mailId, goldNum);
                string color = string.Format("<color=#FFD792FF>{0}</color> ", Localization.Instance[array[1]]);
                string num = string.Format("<color=#FFE421FF>{0}</color> ", array[2]);
                mailDesc = string.Format(Localization.Instance[array[0]], color, num);
            }
            else
            {
                hasgold = false;
                mailDesc = cts[5];
            }
            
        }
        delcmd = string.Format("delm {0},", mailId);
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            state = int.Parse(cts[6]) == 1;
        }
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))
        {
            // Field 7 overrides any claim command built from the gold body, with the mail id
            // appended after a space.
            getcmd = cts[7] + " " + mailId;
        }
        // Field 8 holds the attached goods, '^'-separated.
        rewardList = new List<ShopGoods>();
        if (cts.Length > 8 && !string.IsNullOrEmpty(cts[8]))
        {
            hasattach = true;
            foreach (string goods in cts[8].Split('^'))
            {
                if (!string.IsNullOrEmpty(goods))
                {
                    rewardList.Add(new ShopGoods(goods));
                }
            }
        }
        else
        {
            hasattach = false;
        }
    }
    #endregion
    #region implement interface
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed
    {
        get;
        set;
    }

    public string RetDesc
    {
        get;
        set;
    }
    #endregion
    #region Properties
    /// <summary>
    /// 邮件id
    /// </summary>
    public string mailId
    {
        get;
        set;
    }
    /// <summary>
    /// 类型
    /// </summary>
    public EmailType emailType
    {
        get;
        set;
    }
    /// <summary>
    /// 类型名称
    /// </summary>
    private string mailtitle
    {
        get;
        set;
    } 
    /// <summary>
    /// 邮件标题
    /// </summary>
    public string mailTitle
    {
        get;
        set;
    }
    /// <summary>
    /// 邮件描述
    /// </summary>
    public string mailDesc
    {
        get;
        set;
    }

    /// <summary>
    /// 附加金额
    /// </summary>
    public string goldNum
    {
        get;
        set;
    }

    /// <summary>
    /// 邮件状态
    /// </summary>
    public bool state
    {
        get;
        set;
    }
    /// <summary>
    /// 提交领取指令
    /// </summary>
    public string getcmd
    {
        get;
        set;
    }
    /// <summary>
    /// 删除指令
    /// </summary>
    public string delcmd
    {
        get;
        set;
    }
    /// <summary>
    /// 有附加金币
    /// </summary>
    public bool hasgold
    {
        get;
        set;
    }
    /// <summary>
    /// 有附加道具
    /// </summary>
    public bool hasattach
    {
        get;
        set;
    }

    /// <summary>
    /// 附加道具
    /// </summary>
    public List<ShopGoods> rewardList
    {
        get;
        private set;
    }
    #endregion
}
