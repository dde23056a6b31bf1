/// <summary>
/// Builds the task-detail reply. Fields 0 to 2 give the message type, success (any nonzero value)
/// and description. The five fields 3 to 7 are copied unchanged, empty ones included, into
/// TaskInfo, so the reply is expected to hold at least eight fields.
/// </summary>
public class TaskDetailMsg : IMsg
{
    public NetMessageType MsgID
    {
        get
        {
            return messageType;
        }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public TaskInfo detailInfo { get; private set; }

    private NetMessageType messageType = NetMessageType.RET_TASK_DETAIL_INFO_ID;

    public TaskDetailMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }

        string[] taskInfoArr = new string[5];
        System.Array.Copy(cts, 3, taskInfoArr, 0, 5);
        detailInfo = new TaskInfo(taskInfoArr);
    }
}
