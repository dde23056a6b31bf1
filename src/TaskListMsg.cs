/*
 * Builds the task list reply. Fields 0 and 1 give the message type and success (any nonzero
 * value), field 2 the gold and diamond amounts, field 3 the current task count and field 4 the
 * '^'-separated task records.
 */
using System.Collections.Generic;

public class TaskListMsg : IMsg
{
    public NetMessageType MsgID
    {
        get
        {
            return netType;
        }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string goldNum { get; private set; }

    public string diamondNum { get; private set; }

    public string taskCurrentCount { get; private set; }

    public string taskTotalCount { get; private set; }

    public List<TaskCellInfo> taskList { get; private set; }

    private NetMessageType netType = NetMessageType.RET_TASK_LIST_ID;

    public TaskListMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Field 2 must hold both amounts as "gold^diamond", so it needs the '^'.
            string[] paramInfo = cts[2].Split('^');
            goldNum = paramInfo[0];
            diamondNum = paramInfo[1];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3])){
            taskCurrentCount = cts[3];
        }
        // The list is created before the check, so taskList is empty rather than null when field 4
        // is missing.
        taskList = new List<TaskCellInfo>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] tasksStrArr = cts[4].Split('^');
            for (int i = 0; i < tasksStrArr.Length; i++)
            {
                // Empty pieces are skipped, so "t1^^t2" yields two TaskCellInfo entries.
                if (!string.IsNullOrEmpty(tasksStrArr[i]))
                {
                    taskList.Add(new TaskCellInfo(tasksStrArr[i]));
                }
            }
        }
    }
}
