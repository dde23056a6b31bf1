/*
 * Builds one reply message from fields that were already split apart. Field 0 sets the message
 * type, field 1 the success flag, field 2 the description and field 3 the NPC talk data. Fields 4
 * to 8 go to the task data and field 9 to a list of commands.
 */
using System.Collections.Generic;

public class NpcTaskTalkMsg : IMsg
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

    public NpcTalkInfo tNpcInfo { get; private set; }

    public TaskInfo taskInfo { get; private set; }

    public List<CommandInfo> cmdList { get; private set; }

    /// <summary>
    /// This is the default type, kept when field 0 is missing or empty.
    /// </summary>
    private NetMessageType messageType = NetMessageType.RET_NPC_GUID_NEXT_ID;

    public NpcTaskTalkMsg(string[] cts)
    {
        // Each field is read only when it is present and non-empty, so a short array leaves the
        // later properties at null or false. int.Parse throws on a non-numeric field 0 or 1.
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero number, such as "2" or "-1", counts as success.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            tNpcInfo = new NpcTalkInfo(cts[3]);
        }
        string[] taskInfoArr = new string[5];
        // Up to five fields, 4 to 8, go to TaskInfo. Fields missing from a shorter reply stay
        // null, and a reply that ends before field 4 has no task info.
        if (cts.Length > 4)
        {
            // For example, with 7 fields Min(5, 3) copies fields 4 to 6, and slots 3 and 4 stay
            // null.
            System.Array.Copy(cts, 4, taskInfoArr, 0, System.Math.Min(5, cts.Length - 4));
            taskInfo = new TaskInfo(taskInfoArr);
        }
        // cmdList stays empty when field 9 is absent.
        cmdList = new List<CommandInfo>();
        if (cts.Length > 9 && !string.IsNullOrEmpty(cts[9])){
            // Entries are separated by '^', and CommandInfo splits each entry on '~'. Empty
            // entries, such as one left by a trailing '^', are skipped.
            string[] teachct = cts[9].Split('^');
            for (int i = 0; i < teachct.Length; i++)
            {
                if (!string.IsNullOrEmpty(teachct[i])){
                    CommandInfo t = new CommandInfo(teachct[i],'~');
                    cmdList.Add(t);
                }
            }
        }
    }
}
