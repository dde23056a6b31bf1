using System.Collections.Generic;

/// <summary>
/// The state of the goods that the player walked onto (a chest, ore, herbs, fish or a gift box):
/// the local message that GoodsTrigger hands on, built by SGoodsInfo as
/// "id|1||type~command~name~grade". The goods are the touched ones (GoodsTrigger.GetTriggerGoodsID).
/// </summary>
public class GoodsTriggerMsg : IMsg
{
    private NetMessageType netType;

    public GoodsTriggerMsg(string[] cts)
    {
        netType = (NetMessageType)int.Parse(cts[0]);
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        GoodsID = GoodsTrigger.GetTriggerGoodsID();
        stateList = new List<NpcStateInfo>();
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            stateList.Add(new NpcStateInfo(cts[3], GoodsID));
        }
    }

    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string GoodsID { get; private set; }

    public List<NpcStateInfo> stateList { get; private set; }
}
