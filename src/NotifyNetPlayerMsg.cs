/*
 * Builds the notice about other players from a reply already split into fields. Fields 0 to 2 give
 * the message type, success (only when equal to 1) and description, and field 3 lists the players.
 * The list is created empty up front, so it is never null even when field 3 is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class NotifyNetPlayerMsg : IMsg
{
    private NetMessageType nettype = NetMessageType.RET_NOTIFY_OTHER_INFO_ID;
    public List<OtherPlayerData> otherPlayerDataList = new List<OtherPlayerData>();
    public NetMessageType MsgID
    {
        get
        {
            return nettype;
        }
    }
    public string RetDesc { get; set; }
    public bool Succeed { get; set; }
    public NotifyNetPlayerMsg(string[] cts)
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
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Players are separated by '^' and each record is parsed by OtherPlayerData; empty
            // pieces are skipped, so "a^^b" gives two entries.
            string[] playerStrArr = cts[3].Split('^');
            for (int i = 0; i < playerStrArr.Length; i++)
            {
                if (!string.IsNullOrEmpty(playerStrArr[i]))
                {
                    OtherPlayerData tempData = new OtherPlayerData(playerStrArr[i]);
                    otherPlayerDataList.Add(tempData);
                }
            }
        }
    }
}
