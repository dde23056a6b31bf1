/*
 * Parses the reply to an account exit request. It reads the message type, a success flag, a
 * message text, a hero index that is written straight into UserData, and a follow-up command split
 * on '^'.
 */
using UnityEngine;

public class ExitUserLoginMsg : IMsg
{
    NetMessageType nettype = NetMessageType.REQ_LOGIN_EXIT_ACCOUNT_ID;
    public NetMessageType MsgID
    {
        get
        {
            return nettype;
        }
    }

    public string RetDesc
    {
        get;
        set;
    }
    public bool Succeed
    {
        get;
        set;
    }
    public CommandInfo EnterGameCommond
    {
        get;
        private set;
    }
    public ExitUserLoginMsg(string[]cts)
    {
        // 协议号
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            // Replaces the default type with the value in field 0, so MsgID reports the type that
            // was received.
            nettype = (NetMessageType)int.Parse(cts[0]);
        }
        // 失败成功
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        //提示信息，成功-失败
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Keys not found in the localization table are shown as raw text.
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
            {
                RetDesc = Localization.Instance[cts[2]];
            }
            else
            {
                RetDesc = cts[2];
            }
        }
        //引导步数
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Side effect: constructing this message immediately updates the shared UserData
            // instance.
            UserData.Instance.SetHeroIndex = int.Parse(cts[3]);
        }
        //进入游戏
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            EnterGameCommond = new CommandInfo(cts[4], '^');
        }

    }
}
