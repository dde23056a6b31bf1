using System.Collections.Generic;

/// <summary>
/// Detail of one item to refine. Fields after splitting on '|': [0] id, [1] flag, [2] text,
/// [3] the refine command, [4] the refined result with its stats, success rate and gold cost,
/// [5] the materials joined by '^'.
/// </summary>
public class JinglianDetailMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_JINGLIAN_EQUIP_LEFT_ID; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public CommandInfo operateCommand { get; private set; }
    public ForgeMaterial resultGoods { get; private set; }
    public List<ForgeMaterial> materialList { get; private set; }

    public JinglianDetailMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            operateCommand = new CommandInfo(cts[3], '^');
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            resultGoods = new ForgeMaterial(cts[4]);
        }
        materialList = new List<ForgeMaterial>();
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            string[] content = cts[5].Split('^');
            for (int i = 0; i < content.Length; i++)
            {
                if (!string.IsNullOrEmpty(content[i]))
                {
                    materialList.Add(new ForgeMaterial(content[i]));
                }
            }
        }
    }
}
