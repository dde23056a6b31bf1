using System.Collections.Generic;

/// <summary>
/// The gems that can be forged, one list per colour: fields [3] red, [4] yellow and [5] blue,
/// each a '^'-joined list of GemForgeCellInfo records. It answers both the look at the gem forge
/// and a forge, whose reply carries the new counts.
/// </summary>
public class ForgeGemListMsg : IMsg
{
    NetMessageType nettype = NetMessageType.RET_FORGE_GEM_LIST_INFO_ID;
    public NetMessageType MsgID
    {
        get { return nettype; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public List<GemForgeCellInfo>[] forgeCells { get; private set; }

    public ForgeGemListMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            nettype = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        forgeCells = new List<GemForgeCellInfo>[3];
        for (int color = 0; color < forgeCells.Length; color++)
        {
            forgeCells[color] = new List<GemForgeCellInfo>();
            if (cts.Length > 3 + color && !string.IsNullOrEmpty(cts[3 + color]))
            {
                string[] cells = cts[3 + color].Split('^');
                for (int i = 0; i < cells.Length; i++)
                {
                    if (!string.IsNullOrEmpty(cells[i]))
                    {
                        forgeCells[color].Add(new GemForgeCellInfo(cells[i]));
                    }
                }
            }
        }
    }
}
