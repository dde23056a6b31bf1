/*
 * Builds the notice that tags a player as teammate or not. Fields 0 to 2 give the message type,
 * success (only when equal to 1) and description, field 3 the player ID and field 4 the team flag.
 */
using UnityEngine;
public class NotifyPlayerTeammateTagMsg : IMsg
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

    public string playerID { get; private set; }

    public bool isTeam { get; private set; }

    private NetMessageType nettype = NetMessageType.NOTIFY_PLAYER_TEAMMATE_TAG_ID;
    public NotifyPlayerTeammateTagMsg(string[] cts)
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
            playerID = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4])){
            // Only the text "2" clears the flag; any other non-empty value, such as "0", sets it,
            // and a missing field leaves it false.
            isTeam = cts[4] == "2" ? false : true;
        }
    }
}
