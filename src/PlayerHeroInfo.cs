/// <summary>
/// A hero that a player may choose: one row of the PlayerHeroData table, tab-separated: index,
/// name, job, origin, icon, city model, show model, show actions, model height, attack, defense
/// and life stars.
/// </summary>
public class PlayerHeroInfo
{
    public int HeroIndex;
    public string HeroName;
    public string Job;
    public string OriginDesc;
    public string HeroIconPath;
    public string CityModelPath;
    public string ShowModelPath;
    public int ShowActionParamCount;
    public float ModelHeigh;
    public int AttackStar;
    public int DefenseStar;
    public int LifeStar;

    public PlayerHeroInfo(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0])) HeroIndex = int.Parse(cts[0]);
        if (cts.Length > 1) HeroName = cts[1];
        if (cts.Length > 2) Job = cts[2];
        if (cts.Length > 3) OriginDesc = cts[3];
        if (cts.Length > 4) HeroIconPath = cts[4];
        if (cts.Length > 5) CityModelPath = cts[5];
        if (cts.Length > 6) ShowModelPath = cts[6];
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7])) ShowActionParamCount = int.Parse(cts[7]);
        if (cts.Length > 8 && !string.IsNullOrEmpty(cts[8])) ModelHeigh = float.Parse(cts[8]);
        if (cts.Length > 9 && !string.IsNullOrEmpty(cts[9])) AttackStar = int.Parse(cts[9]);
        if (cts.Length > 10 && !string.IsNullOrEmpty(cts[10])) DefenseStar = int.Parse(cts[10]);
        if (cts.Length > 11 && !string.IsNullOrEmpty(cts[11])) LifeStar = int.Parse(cts[11]);
    }
}
