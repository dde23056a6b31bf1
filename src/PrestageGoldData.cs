/// <summary>
/// A prestige medal: one row of the prestagegolddata table, tab-separated: id, name, description,
/// icon.
/// </summary>
public class PrestageGoldData
{
    public string ID;
    public string name;
    public string desc;
    public string icon;

    public PrestageGoldData(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0) ID = cts[0];
        if (cts.Length > 1) name = cts[1];
        if (cts.Length > 2) desc = cts[2];
        if (cts.Length > 3) icon = cts[3];
    }
}
