/*
 * Parses server-sent task strings into display data. TaskCellInfo and AchieveCellInfo each split
 * one '~'-separated record, TaskInfo takes an array of sections whose sub-fields use '^', and
 * TaskUIPos parses one target position for TaskInfo. TaskTipMsg turns a reply array into a tip
 * whose content is either formatted task progress or a list of attribute bonuses. Empty or missing
 * fields usually leave their property at its default. Localization keys are resolved through
 * Localization.Instance while parsing, and numbers go through float.Parse or int.Parse, which
 * throw on malformed text.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One task row; its fields in order are ID, state, NPC name key, NPC model key, task name key,
/// progress and command verb.
/// </summary>
public class TaskCellInfo
{
    public string taskID;

    public TaskCellInfo(string content)
    {
        string[] words = content.Split('~');
        if (words.Length > 0 && !string.IsNullOrEmpty(words[0])) //任务ID 
        {
            taskID = words[0];
        }

        if (words.Length > 1 && !string.IsNullOrEmpty(words[1])) //任务状态 
        {
            taskState = words[1];
        }

        if (words.Length > 2 && !string.IsNullOrEmpty(words[2])) //npc的名称 
        {
            npcName = Localization.Instance[words[2]];
        }

        if (words.Length > 3 && !string.IsNullOrEmpty(words[3])) //npc的模型key 
        {
            // An NPC known by this model key supplies its icon path; otherwise the key itself is
            // used under ICON/, so key npc01 gives ICON/npc01.
            NPCHeroInfo npcHeroInfo = DataManager.Instance.RetriveNpcByModelKey(words[3]);
            if (npcHeroInfo != null)
            {
                npcIcon = npcHeroInfo.HeroIconPath;
            }
            else
            {
                npcIcon = string.Format("ICON/{0}", words[3]);
            }
        }

        if (words.Length > 4 && !string.IsNullOrEmpty(words[4])) //任务名称 
        {
            taskName = Localization.Instance[words[4]];
        }

        if (words.Length > 5 && !string.IsNullOrEmpty(words[5])) //任务描述
        {
            // Progress holds up to two '*'-separated segments, each written as 'formatKey argKey
            // done/goal'. Both segments are appended to taskDegree, which starts null, so it
            // becomes the first formatted text.
            string[] taskInfo = words[5].Split('*');
            if (taskInfo.Length > 0 && !string.IsNullOrEmpty(taskInfo[0]))
            {
                string[] desc = taskInfo[0].Split(' ');
                string realdesc = desc[2];
                // The first two words are localization keys and the third is passed raw, so the
                // segment 'fmt item 3/10' formats Localization[fmt] with Localization[item] and
                // '3/10'.
                taskDegree += string.Format(Localization.Instance[desc[0]], Localization.Instance[desc[1]], realdesc);

                string[] d = realdesc.Split('/');
                // From '3/10' this gives 0.3.
                DegreePercent = float.Parse(d[0]) / float.Parse(d[1]);
            }
            if (taskInfo.Length > 1 && !string.IsNullOrEmpty(taskInfo[1]))
            {
                string[] desc = taskInfo[1].Split(' ');
                string realdesc = desc[2];
                taskDegree += string.Format(Localization.Instance[desc[0]], Localization.Instance[desc[1]], realdesc);

                string[] d = realdesc.Split('/');
                // When a second segment is present, its ratio replaces the first, so DegreePercent
                // reflects only the last segment.
                DegreePercent = float.Parse(d[0]) / float.Parse(d[1]);
            }
        }

        if (words.Length > 6 && !string.IsNullOrEmpty(words[6])) //操作命令
        {
            // The verb is joined with the taskID parsed above, so verb 'accept' and ID '12' give
            // 'accept 12'.
            command = string.Format("{0} {1}", words[6], taskID);
        }
    }

    public string taskState { get; private set; } //任务状态

    public string npcName { get; private set; } //npc名称

    public string npcIcon { get; private set; } //npc的icon

    public string taskName { get; private set; } //任务名称

    public string taskDegree { get; private set; } //任务描述

    public string command { get; private set; } //操作命令

    public float DegreePercent { get; private set; }
}

/// <summary>
/// 成就任务数据 依照服务器协议定下的数据
/// </summary>
public class AchieveCellInfo
{
    /// <summary>
    /// One achievement row: ID, name key, state, progress count and claim command. The second '_'
    /// part of the name key selects the achievement type and its icon.
    /// </summary>
    public AchieveCellInfo(string content)
    {
        string[] words = content.Split('~');
        if (words.Length > 0 && !string.IsNullOrEmpty(words[0])) //任务ID 
        {
            // int.Parse throws on a non-numeric ID; with an empty field, taskID stays 0.
            taskID = int.Parse(words[0]);
        }
        if (words.Length > 1 && !string.IsNullOrEmpty(words[1])) //任务名称 
        {
            TaskName = Localization.Instance[words[1]];
            // A name key such as 'ach_kill_1' yields the type 'kill'; a key without '_' makes
            // index 1 throw.
            taskName = words[1].Split('_')[1];
            achieveID = taskID.ToString() + " " + words[1];

            //成就icon显示
            switch (taskName)
            {
                case "kill":
                    npcIcon = "ICON/shixueyiji1";
                    break;
                case "level":
                    npcIcon = "ICON/xuanbingzhui";
                    break;
                case "bekill":
                    npcIcon = "ICON/xianxuezhiji1";
                    break;
                case "duanzao":
                    npcIcon = "ICON/duanzao";
                    break;
                case "pengren":
                    npcIcon = "ICON/pengren";
                    break;
                case "zhiyao":
                    npcIcon = "ICON/zhiyao";
                    break;
                case "fumo":
                    npcIcon = "ICON/fumo";
                    break;
                // Types not listed above leave npcIcon null.
                default:
                    break;
            }
        }

        //任务状态
        if (words.Length > 2 && !string.IsNullOrEmpty(words[2]))
        {
            taskState = words[2];
        }

        //完成的状态
        if (words.Length > 3 && !string.IsNullOrEmpty(words[3]))
        {
            taskDegree = words[3];


            // Progress is compared with taskID as the goal and capped at 1: with taskID 50,
            // progress '20' gives 0.4 and '60' gives 1.
            float finishTask = float.Parse(taskDegree);
            float goalTask = taskID;
            if (finishTask >= goalTask)
            {
                DegreePercent = 1;
            }
            else
            {
                DegreePercent = (finishTask / goalTask);
            }
        }
        if (words.Length > 4 && !string.IsNullOrEmpty(words[4])) //领取命令
        {
            // Verb 'get', ID 50 and type 'kill' build 'get 50 kill'.
            command = string.Format("{0} {1} {2}", words[4], taskID.ToString(), taskName);
        }
    }

    /// <summary>
    /// The task ID and the raw name key joined by a space, such as '50 ach_kill_1'.
    /// </summary>
    public string achieveID { get; private set; } //成就ID

    public int taskID { get; private set; } //任务ID
    public string taskName { get; private set; } //成就类型

    public string TaskName { get; private set; } //任务名

    public string taskState { get; private set; } //任务状态

    public string taskDegree { get; private set; } //任务进度

    public string command { get; private set; } //操作命令

    public string npcIcon { get; private set; } //npc的icon

    public float DegreePercent { get; private set; } //完成百分比
}

public class TaskInfo
{
    /// <summary>
    /// Sections: cts[0] is info (ID^name key^description key^progress), cts[1] is rewards
    /// (exp^gold), cts[2] is a '^' list of goods, cts[3] is the cancel 'command^button name' and
    /// cts[4] holds '~'-separated targets.
    /// </summary>
    public TaskInfo(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            string[] infos = cts[0].Split('^');
            if (infos.Length > 0 && !string.IsNullOrEmpty(infos[0])) //任务ID
            {
                taskID = infos[0];
            }
            if (infos.Length > 1 && !string.IsNullOrEmpty(infos[1])) //任务名称
            {
                // taskName keeps the raw key while TaskName holds its localized text; achieveID
                // joins the ID and the raw key as 'ID key'.
                taskName = infos[1];
                TaskName = Localization.Instance[infos[1]];

                achieveID = taskID + " " + taskName;
            }
            if (infos.Length > 2 && !string.IsNullOrEmpty(infos[2])) //任务描述
            {
                taskDesc = Localization.Instance[infos[2]];
            }
            if (infos.Length > 3 && !string.IsNullOrEmpty(infos[3])) //任务完成度
            {
                // Uses the same two-segment progress format as TaskCellInfo, but only the text is
                // built; no percentage is computed here.
                string[] taskInfo = infos[3].Split('*');
                if (taskInfo.Length > 0 && !string.IsNullOrEmpty(taskInfo[0]))
                {
                    string[] desc = taskInfo[0].Split(' ');
                    taskDegree += string.Format(Localization.Instance[desc[0]], Localization.Instance[desc[1]], desc[2]);
                }
                if (taskInfo.Length > 1 && !string.IsNullOrEmpty(taskInfo[1]))
                {
                    string[] desc = taskInfo[1].Split(' ');
                    taskDegree += string.Format(Localization.Instance[desc[0]], Localization.Instance[desc[1]], desc[2]);
                }
            }
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            string[] rewardinfo = cts[1].Split('^');
            if (rewardinfo.Length > 0 && !string.IsNullOrEmpty(rewardinfo[0])) //经验
            {
                hasExp = true;
                rewardExp = rewardinfo[0];
            }
            if (rewardinfo.Length > 1 && !string.IsNullOrEmpty(rewardinfo[1])) //金钱
            {
                hasGold = true;
                rewardGold = rewardinfo[1];
            }
        }
        // rewardList is always created, so callers get an empty list rather than null when there
        // are no goods.
        rewardList = new List<ShopGoods>();
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            Debug.LogWarning("cts[2] " + cts[2]);
            string[] goods = cts[2].Split('^');
            for (int i = 0; i < goods.Length; i++)
            {
                if (!string.IsNullOrEmpty(goods[i]))
                {
                    // Empty entries, such as one left by a trailing '^', are skipped.
                    rewardList.Add(new ShopGoods(goods[i]));
                }
            }
        }

        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3])) //取消命令
        {
            Debug.LogWarning("cts[3] " + cts[3]);
            // The section must hold both parts: 'quit^Cancel' gives command 'quit' and name
            // 'Cancel', while a section with no '^' makes index 1 throw.
            cancleCommand = cts[3].Split('^')[0];
            cmdName = cts[3].Split('^')[1];
        }

        // A target section of "0" means no targets; the main-quest table lookup below still runs.
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]) && !cts[4].Equals("0")) //目的地命令
        {
            Debug.LogWarning("cts[4] " + cts[4]);
            string[] targetList = cts[4].Split('~');
            // The array keeps one slot per '~' entry, so an empty entry leaves its slot unset in
            // the target message. uiPositionList, by contrast, skips that entry.
            TaskTarget[] uiPosParams = new TaskTarget[targetList.Length];
            for (int i = 0; i < targetList.Length; i++)
            {
                if (!string.IsNullOrEmpty(targetList[i]))
                {
                    uiPosParams[i] = new TaskTarget(targetList[i]);
                }
            }
            // Both taskTargetMsg and uiPositionList stay null when cts[4] is missing, empty or
            // '0'.
            taskTargetMsg = new TaskTargetMsg(uiPosParams);

            uiPositionList = new List<TaskUIPos>();
            string[] targets = cts[4].Split('~');
            for (int i = 0; i < targets.Length; i++)
            {
                if (!string.IsNullOrEmpty(targets[i]))
                {
                    TaskUIPos uiPos = new TaskUIPos(targets[i]);
                    uiPositionList.Add(uiPos);
                }
            }
        }

        // A task without a name key takes its name and description from the main-task table by
        // taskID. This replaces any description parsed above.
        if (string.IsNullOrEmpty(taskName)) //主线任务需要从数据配置表抓取数据
        {
            TaskData taskData = DataManager.Instance.RetriveMainTaskData(taskID);
            TaskName = taskData.TaskName;
            taskDesc = taskData.TaskDesc;
        }
    }

    public string achieveID { get; private set; } //成就ID

    public string taskID { get; private set; } //任务ID

    public string taskName { get; private set; } //任务名称

    public string TaskName { get; private set; } //任务名称

    public string taskDesc { get; private set; } //任务描述

    public string taskDegree { get; private set; } //任务完成度

    public string rewardExp { get; private set; } //任务奖励经验

    public bool hasExp { get; private set; }

    public string rewardGold { get; private set; } //任务奖励金钱

    public bool hasGold { get; private set; }

    public List<ShopGoods> rewardList { get; private set; } //任务奖励物品

    public string cancleCommand { get; private set; } //取消任务命令

    public string cmdName { get; private set; } //取消按钮命令

    public List<TaskUIPos> uiPositionList { get; private set; } //任务目标位置

    public TaskTargetMsg taskTargetMsg { get; private set; }
}

public struct TaskUIPos
{
    /// <summary>
    /// Expects at least four '^' fields: field 0 is the scene ID, fields 1 and 3 become the x and y
    /// of uiPos, and field 2 is not read.
    /// </summary>
    public TaskUIPos(string content)
    {
        // A struct constructor must assign every auto-property before it returns, so defaults are
        // set before parsing.
        sceneId = string.Empty;
        uiPos = new UnityEngine.Vector2(0f, 0f);

        string[] infos = content.Split('^');
        if (infos.Length > 0 && !string.IsNullOrEmpty(infos[0])) //场景Id 
        {
            sceneId = infos[0];
        }

        // The invariant culture makes '1.5' parse the same under every device locale. Fewer than
        // four fields makes the index throw.
        uiPos = new UnityEngine.Vector2(float.Parse(infos[1], CultureInfo.InvariantCulture), float.Parse(infos[3], CultureInfo.InvariantCulture));
    }

    public string sceneId { get; set; }

    public UnityEngine.Vector2 uiPos { get; set; }
}

public class TaskTipMsg : IMsg
{
    /// <summary>
    /// This type is used when cts[0] is missing or empty; otherwise the parsed type replaces it,
    /// and the type then selects the content branch below.
    /// </summary>
    private NetMessageType messageType = NetMessageType.NOTIFY_TIP_TASK_PROCESS;

    public TaskTipMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageType = (NetMessageType)int.Parse(cts[0]);
        }

        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero integer counts as success; a missing field leaves Succeed false.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Keys found in the localization table are translated; any other text is shown as
            // sent.
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
                RetDesc = Localization.Instance[cts[2]];
            else
                RetDesc = cts[2];
        }

        if (messageType == NetMessageType.NOTIFY_TIP_TASK_PROCESS) //任务提示
        {
            if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
            {
                string[] taskContent = cts[3].Split('^');
                if (taskContent.Length > 0 && !string.IsNullOrEmpty(taskContent[0])) //任务内容 
                {
                    descTask = Localization.Instance[taskContent[0]];
                }

                if (taskContent.Length > 1 && !string.IsNullOrEmpty(taskContent[1])) //目标名片
                {
                    targetName = Localization.Instance[taskContent[1]];
                }

                if (taskContent.Length > 2 && !string.IsNullOrEmpty(taskContent[2])) //任务进度
                {
                    taskProcess = taskContent[2];
                }

                // descTask is the localized format string, so a format like 'Defeat {0} {1}' with
                // progress '2/5' becomes 'Defeat <target> 2/5'. Null arguments format as empty
                // text.
                content = string.Format(descTask, targetName, taskProcess);
            }
        }
        else //属性信息
        {
            if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
            {
                // Each of the four attributes is added only when it is non-empty and not '0'. For
                // example, '5^0^3^0' gives the liliang text +5 and the zhili text +3. Every
                // attribute but the last is followed by a space.
                string[] props = cts[3].Split('^');
                if (props.Length > 0 && !string.IsNullOrEmpty(props[0]) && props[0] != "0") //力量
                {
                    content += string.Format("{0}+{1} ", Localization.Instance["liliang"], props[0]);
                }
                if (props.Length > 1 && !string.IsNullOrEmpty(props[1]) && props[1] != "0") //敏捷
                {
                    content += string.Format("{0}+{1} ", Localization.Instance["minjie"], props[1]);
                }
                if (props.Length > 2 && !string.IsNullOrEmpty(props[2]) && props[2] != "0") //智力
                {
                    content += string.Format("{0}+{1} ", Localization.Instance["zhili"], props[2]);
                }
                if (props.Length > 3 && !string.IsNullOrEmpty(props[3]) && props[3] != "0") //耐力
                {
                    content += string.Format("{0}+{1}", Localization.Instance["naili"], props[3]);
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

    public string descTask { get; set; }

    public string targetName { get; set; }

    public string taskProcess { get; set; }

    public string content { get; set; } //最终内容
}
