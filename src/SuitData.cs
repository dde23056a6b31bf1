/// <summary>
/// An equipment set's bonus text: one row of the suitdata table, tab-separated: key, description.
/// </summary>
public class SuitData
{
    public string suitKey;
    public string suitDesc;

    public SuitData(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0) suitKey = cts[0];
        if (cts.Length > 1) suitDesc = cts[1];
    }
}
