/*
 * Parses the skill show and learn reply. Fields 1 and 2 give the success flag and the description,
 * and each field from index 3 onward is one skill entry parsed by ShowSkillInfo. Entries without a
 * skill ID are dropped, so the list holds only the entries that name a skill, in reply order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 技能展示学习消息
/// </summary>
public class SkillShowLearnMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_SKILL_SHOW_LEARN_ID; }
    }

    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed { get; set; }

    /// <summary>
    /// 返回描述
    /// </summary>
    public string RetDesc { get; set; }

    /// <summary>
    /// 展示技能信息
    /// </summary>
    public List<ShowSkillInfo> skillList { get; private set; }

    #region 构造方法
    public SkillShowLearnMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Only exactly 1 counts as success here; any other number, such as 2, gives false.
            Succeed = int.Parse(cts[1]) == 1;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        skillList = new List<ShowSkillInfo>();
        // With fewer than four fields the loop does not run and the list stays empty.
        for (int i = 3; i < cts.Length; i++)
        {
            ShowSkillInfo info = new ShowSkillInfo(cts[i]);
            // An empty field, such as one left by a trailing pipe, yields an empty skillID and is
            // skipped.
            if (!string.IsNullOrEmpty(info.skillID))
            {
                skillList.Add(info);
            }
        }
    }
    #endregion
}

/// <summary>
/// 技能展示信息
/// </summary>
public struct ShowSkillInfo
{
    /// <summary>
    /// Splits one entry on carets into a skill ID, a 1/0 flag, cost text and a tilde-separated
    /// command. Every property is set to a default first, so a part that is missing keeps a defined
    /// value.
    /// </summary>
    public ShowSkillInfo(string content)
    {
        skillID = string.Empty;
        isSetted = false;
        learnSpend = string.Empty;
        learnCommand = null;
        string[] contents = content.Split('^');
        if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
        {
            skillID = contents[0];
        }
        if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
        {
            // Only exactly 1 sets the flag; "0" and "2" both leave it false.
            isSetted = int.Parse(contents[1]) == 1;
        }
        if (contents.Length > 2 && !string.IsNullOrEmpty(contents[2]))
        {
            learnSpend = contents[2];
        }
        if (contents.Length > 3 && !string.IsNullOrEmpty(contents[3]))
        {
            learnCommand = new CommandInfo(contents[3], '~');
        }
    }

    /// <summary>
    /// 技能ID
    /// </summary>
    public string skillID { get; private set; }

    /// <summary>
    /// 是否可学
    /// </summary>
    public bool isSetted { get; private set; }

    /// <summary>
    /// 学习花费
    /// </summary>
    public string learnSpend { get; private set; }

    /// <summary>
    /// 学习的命令
    /// </summary>
    public CommandInfo learnCommand { get; set; }
}
