using System.Collections.Generic;

/// <summary>
/// 道具详情消息: the detail of a prop in the package, a stall, the warehouse or a sale form. The id
/// comes with the reply (37, 121, 140, 148, 240, 343, 346 ...), since the same record serves them all.
/// </summary>
public class PropDetailMsg : IMsg
{
    private NetMessageType messageType = NetMessageType.PACKAGE_PROP_GOODS_DETAIL_ID;

    /// <summary>
    /// Field 3 holds the prop's own data, separated by '~': id, grade, icon, sell price, name,
    /// description, count and level limit; field 4 its commands, "command~title" groups split by '^'.
    /// </summary>
    public PropDetailMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] contents = cts[3].Split('~');
            if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
            {
                propID = contents[0];
            }
            if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
            {
                grade = int.Parse(contents[1]);
            }
            gradeIcon = NumberStringTranslateUtil.RetriveGradeIcon(grade);
            if (contents.Length > 2 && !string.IsNullOrEmpty(contents[2]))
            {
                // As in the package, every "_jz" scroll shares the one "fumo" icon.
                IconPath = string.Format("ICON/{0}", contents[2].EndsWith("_jz") ? "fumo" : contents[2]);
                name = Localization.Instance.contentKeyValueDic.ContainsKey(contents[2]) ? Localization.Instance[contents[2]] : contents[2];
            }
            if (contents.Length > 3 && !string.IsNullOrEmpty(contents[3]))
            {
                sellPrice = contents[3];
            }
            if (contents.Length > 4 && !string.IsNullOrEmpty(contents[4]))
            {
                name = Localization.Instance.contentKeyValueDic.ContainsKey(contents[4]) ? Localization.Instance[contents[4]] : contents[4];
            }
            if (contents.Length > 5 && !string.IsNullOrEmpty(contents[5]))
            {
                Desc = Localization.Instance.contentKeyValueDic.ContainsKey(contents[5]) ? Localization.Instance[contents[5]].Replace("\\n", "\n") : contents[5];
            }
            if (contents.Length > 6 && !string.IsNullOrEmpty(contents[6]))
            {
                count = contents[6];
            }
            if (contents.Length > 7 && !string.IsNullOrEmpty(contents[7]))
            {
                limitLevel = contents[7];
            }
        }
        cmdList = new List<CommandInfo>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] commands = cts[4].Split('^');
            for (int i = 0; i < commands.Length; i++)
            {
                if (!string.IsNullOrEmpty(commands[i]))
                {
                    cmdList.Add(new CommandInfo(commands[i], '~'));
                }
            }
        }
    }

    public NetMessageType MsgID
    {
        get { return messageType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string propID { get; private set; }

    public string name { get; private set; }

    public int grade { get; private set; }

    public string IconPath { get; private set; }

    public string gradeIcon { get; private set; }

    /// <summary>
    /// Null when the reply names none; the views then show level 1.
    /// </summary>
    public string limitLevel { get; set; }

    public string Desc { get; private set; }

    public string count { get; private set; }

    /// <summary>
    /// Null when the prop has no price here.
    /// </summary>
    public string sellPrice { get; private set; }

    public List<CommandInfo> cmdList { get; private set; }
}
