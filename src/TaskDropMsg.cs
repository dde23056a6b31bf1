/// <summary>
/// Builds the reply to dropping a task. Fields 0 and 1 give the message type and success (any
/// nonzero value). Field 2 is not taken as plain text but is built into RetDesc from localized
/// pieces. Field 3 holds the progress as "current^total" and field 4 the task ID.
/// </summary>
public class TaskDropMsg : IMsg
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

    public string taskCurrentCount;
    public string taskTotalCount;
    public string TaskID;

    private NetMessageType netType = NetMessageType.RET_TASK_DROP_TASK_ID;
    public TaskDropMsg(string[] cts)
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
            // Each '~' item has the form "key^arg": the key gives a localized format string, and
            // the arg fills it, localized itself when it is a known key. Each item is appended
            // with a trailing space, so "k1^a~k2^b" gives the two formatted texts joined by
            // spaces. Every item needs a '^'.
            string[] retStrArr = cts[2].Split('~');
            for (int i = 0; i < retStrArr.Length; i++)
            {
                if (retStrArr.Length > i && !string.IsNullOrEmpty(retStrArr[i]))
                {
                    string[] tempStrArr = retStrArr[i].Split('^');
                    if (Localization.Instance.contentKeyValueDic.ContainsKey(tempStrArr[1]))
                    {
                        RetDesc = RetDesc + string.Format(Localization.Instance[tempStrArr[0]], Localization.Instance[tempStrArr[1]]) + " ";
                    }
                    else
                    {
                        RetDesc = RetDesc + string.Format(Localization.Instance[tempStrArr[0]], tempStrArr[1]) + " ";
                    }
                }
            }
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3])){
            string[] taskct = cts[3].Split('^');
            if (taskct.Length > 0 && !string.IsNullOrEmpty(taskct[0])){
                taskCurrentCount = taskct[0];
            }
            if (taskct.Length > 1 && !string.IsNullOrEmpty(taskct[1])){
                taskTotalCount = taskct[1];
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            TaskID = cts[4];
        }
    }
}
