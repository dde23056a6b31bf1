/// <summary>
/// One reputation medal the player holds: goldID~number~command, where the command asks for the
/// medal's detail and may be absent.
/// </summary>
public class PrestageGoldInfo
{
    public PrestageGoldInfo(string content)
    {
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            goldID = cts[0];
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            number = cts[1];
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            command = cts[2];
        }
    }

    public string goldID { get; private set; }
    public string number { get; private set; }
    public string command { get; private set; }
}
