/// <summary>
/// A gem: one row of the equipGem table, tab-separated: id, colour (0 red, 1 yellow, 2 blue),
/// grade, icon, description, attribute text.
/// </summary>
public class EquipGemData
{
    public enum GemColorType
    {
        RED_TYPE = 0,
        YELLOW_TYPE = 1,
        BLUE_TYPE = 2,
    }

    public string gemID;
    public GemColorType colorType;
    public int grade;
    public string gemIcon;
    public string gemDesc;
    public string attriDesc;

    public EquipGemData(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0) gemID = cts[0];
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1])) colorType = (GemColorType)int.Parse(cts[1]);
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2])) grade = int.Parse(cts[2]);
        if (cts.Length > 3) gemIcon = cts[3];
        if (cts.Length > 4) gemDesc = cts[4];
        if (cts.Length > 5) attriDesc = cts[5];
    }
}
