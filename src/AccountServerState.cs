/*
 * Splits a pipe-delimited status reply and reads the message code, success flag and description by
 * position. Any field that is missing or empty keeps its default, and any nonzero number in field
 * 1 counts as success.
 */
using System;

public class AccountServerState
{

    /// <summary>
    /// 0是可以使用
    /// 1是登陆认证失败
    /// 6是维护  其他值代表客户端维护！！！
    /// </summary>
    public string messageID { get; set; }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public AccountServerState(string content)
    {
        string[] cts = content.Split('|');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageID = cts[0];
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
    }
}
