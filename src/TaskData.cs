/// <summary>
/// A quest of the quest table, tab-separated: id, name, description.
/// </summary>
public class TaskData
{
    public string TaskID;
    public string TaskName;
    public string TaskDesc;

    public TaskData(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0) TaskID = cts[0];
        if (cts.Length > 1) TaskName = cts[1];
        if (cts.Length > 2) TaskDesc = cts[2];
    }
}
