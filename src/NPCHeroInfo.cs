/// <summary>
/// A kind of NPC or monster: one row of the NPCHeroData table, tab-separated: index, model key,
/// city model, icon, model height, move speed, show actions.
/// </summary>
public class NPCHeroInfo
{
    public int HeroIndex;
    public string ModelIDKey;
    public string CityModelPath;
    public string HeroIconPath;
    public float ModelHeigh;
    public float MoveSpeed;
    public int ShowActionParamCount;

    public NPCHeroInfo(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0])) HeroIndex = int.Parse(cts[0]);
        if (cts.Length > 1) ModelIDKey = cts[1];
        if (cts.Length > 2) CityModelPath = cts[2];
        if (cts.Length > 3) HeroIconPath = cts[3];
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4])) ModelHeigh = float.Parse(cts[4]);
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5])) MoveSpeed = float.Parse(cts[5]);
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6])) ShowActionParamCount = int.Parse(cts[6]);
    }
}
