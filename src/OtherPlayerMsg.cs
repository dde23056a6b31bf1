/*
 * Parses a reply listing the other players in the scene. Field 0 can override the message type, 1
 * is a success flag, 2 a result text and 3 a '^'-separated list of players. OtherPInfo parses each
 * player from '~'-separated name, model id, level and trigger command.
 */
using System.Collections.Generic;

public class OtherPlayerMsg : IMsg{
    /// <summary>
    /// Default type, used when field 0 is absent or empty.
    /// </summary>
    private NetMessageType netType=NetMessageType.RET_QUERY_SCENE_OTHER_PLAYERS_ID;
    public OtherPlayerMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]) )
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]) )
        {
            this.Succeed = int.Parse(cts[1]) != 0;
        }
        if(cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            this.RetDesc = cts[2];
        }
        if(cts.Length > 3&&!string.IsNullOrEmpty(cts[3]))
        {
            // The list is created only when field 3 is present, so OtherPlayerList stays null when
            // no players are sent.
            this.OtherPlayerList = new List<OtherPInfo>();
            string[] otherPsArr = cts[3].Split(new char[]{ '^' });
            for(int i=0;otherPsArr !=null &&i < otherPsArr.Length;i++)
            {
                if(!string.IsNullOrEmpty(otherPsArr[i]))
                {
                    OtherPInfo otherPInfo = new OtherPInfo(otherPsArr[i]);
                    this.OtherPlayerList.Add(otherPInfo);
                }
            }
        }
    }
    #region IMsg implementation

    public NetMessageType MsgID {
        get {
            return netType;
        }
    }

    public bool Succeed {
        get;
        set;
    }

    public string RetDesc {
        get;
        set;
    }
    #endregion
    public List<OtherPInfo> OtherPlayerList { get; private set;}
}

public  class OtherPInfo
{
    public OtherPInfo(string content)
    {
        string[] strArr = content.Split(new char[]{ '~' });
        // Missing or empty fields keep their defaults: null name and command, and zero model id
        // and level.
        if (strArr.Length > 0 && !string.IsNullOrEmpty(strArr[0]))
        {
            PlayerName = strArr[0];
        }
        if (strArr.Length > 1 && !string.IsNullOrEmpty(strArr[1]))
        {
            ModelID = int.Parse(strArr[1]);
        }
        if (strArr.Length > 2 && !string.IsNullOrEmpty(strArr[2]))
        {
            Level = int.Parse(strArr[2]);
        }
        if (strArr.Length > 3 && !string.IsNullOrEmpty(strArr[3]))
        {
            TriggerCommond = new CommandInfo(strArr[3]);
        }
    }
    public string PlayerName { get; private set; }
    public int ModelID { get; private set; }
    public int Level { get; private set; }
    public CommandInfo TriggerCommond { get; private set; }
}
