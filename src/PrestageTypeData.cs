/// <summary>
/// A prestige race: one row of the prestagetypedata table, tab-separated: id, icon, introduction.
/// </summary>
public class PrestageTypeData
{
    public string StageID;
    public string iconPath;
    public string intro;

    public PrestageTypeData(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0) StageID = cts[0];
        if (cts.Length > 1) iconPath = cts[1];
        if (cts.Length > 2) intro = cts[2];
    }
}
