/*
 * Builds the notice that another player left from a reply already split into fields. Field 0
 * overrides the default message type, field 1 means success only when it equals 1, field 2 is the
 * description and field 3 the leaving account; missing or empty fields keep their defaults.
 */
using UnityEngine;
public class NotifyNetPlayerExitMsg : IMsg
{
    public NetMessageType MsgID
    {
        get
        {
            return nettype;
        }
    }
    public string RetDesc { get; set; }
    public bool Succeed { get; set; }

    public string exitAccount { get; private set; }

    private NetMessageType nettype = NetMessageType.RET_NOTIFY_OTHER_EXIT_ID;
    public NotifyNetPlayerExitMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            nettype = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 1;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3])){
            exitAccount = cts[3];
        }
    }
}
