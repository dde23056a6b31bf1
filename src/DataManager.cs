/*
 * Lazily builds a plain-C# singleton that loads line-based text tables from Resources/Excel into
 * dictionaries and lists, then answers lookups by id. Every table is parsed inside the first
 * Instance access, so that call pays the full loading cost. It also fixes the language chosen by
 * Localization.currentLanguage for the rest of the run. LoadText adds a language suffix to the
 * file name, while LoadSkillDataText takes the full name as given. Each Init method skips a fixed
 * number of header lines and builds one row object per remaining line. Most lookups return null
 * for unknown keys, but RetrivePlayerHeroInfo and RetriveNPCHeroInfo index directly and throw.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 关卡数据管理
/// </summary>
public class DataManager
{
    private static DataManager instance;
    //选角界面人物信息字典.
    private Dictionary<int, PlayerHeroInfo> showHeroDic = new Dictionary<int, PlayerHeroInfo>();
    //NPC英雄信息字典.
    private Dictionary<int, NPCHeroInfo> npcHeroDic = new Dictionary<int, NPCHeroInfo>();
    //技能信息字典.
    private Dictionary<string, SkillData> skillData = new Dictionary<string, SkillData>();
    //技能描述字典.
    private Dictionary<string, SkillDataDesc> skillDesc = new Dictionary<string, SkillDataDesc>();
    //关卡类型数据字典
    private Dictionary<string, PrestageTypeData> preTypDic = new Dictionary<string, PrestageTypeData>();

    /// <summary>
    /// Set once when the singleton is built: " " for English, empty otherwise. Later language
    /// changes do not update it.
    /// </summary>
    public string connectfu = string.Empty;

    private void SetLanguageConst()
    {
        if (Localization.currentLanguage == (int)CurrentLanguageType.EN)
        {//英语
            connectfu = " ";
        }
        else
        {
            connectfu = string.Empty;
        }
    }

    /// <summary>
    /// instance is assigned before any table loads. If an Init step throws (missing file, duplicate
    /// key), later calls get a partly filled singleton instead of a retry. SetLanguageConst runs
    /// first, and InitSkillDataInfo must run before any skill lookup.
    /// </summary>
    public static DataManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DataManager();
                instance.SetLanguageConst();
                instance.InitPlayerHeroInfo();
                instance.InitNpcHeroInfo();
                instance.InitSkillDataInfo();
                instance.InitVFXDataInfo();
                instance.InitPrestageGoldDataInfo();
                instance.InitPrestageTypeDataInfo();
                instance.InitEquipGems();      // 装备宝石存储表
                instance.InitSuitData();
                instance.InitVersion();
                instance.RandomName();
                instance.MapDvalueDataInfo();       // 关卡难度
                instance.InitMainTaskData();        // main quests sent without a name
            }
            return instance;
        }
    }

    /// <summary>
    /// Language 0 maps to _cn, 1 to _en, 2 to _cf, and any other value to _en. For example,
    /// "skillDesc" under language 1 loads "Excel/skillDesc_en". Returns null if the asset is
    /// missing, and the Init callers then throw on .Length.
    /// </summary>
    public static string[] LoadText(string fileName)
    {
        string str = string.Empty;
        switch (Localization.currentLanguage)
        {
            case 0:
                str = string.Format("Excel/{0}_cn", fileName);
                break;
            case 1:
                str = string.Format("Excel/{0}_en", fileName);
                break;
            case 2:
                str = string.Format("Excel/{0}_cf", fileName);
                break;
            default:
                str = string.Format("Excel/{0}_en", fileName);
                break;
        }
        string[] lineArray = null;
        TextAsset asset = (TextAsset)Resources.Load(str, typeof(TextAsset));
        if (asset != null)
        {
            // Splitting on both '\n' and '\r' with RemoveEmptyEntries handles CRLF files but also
            // drops blank lines. A blank line inside the header block therefore shifts which lines
            // the callers skip as headers.
            lineArray = asset.text.Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
            // The text has already been copied into lineArray, so the asset can be released here.
            Resources.UnloadAsset(asset);
        }
        else
        {
            Debug.LogError("不能获取文本 :" + str);
        }
        return lineArray;
    }

    /// <summary>
    /// No language suffix is added. Callers pass names such as "SkillData_cn", so these tables are
    /// the same in every language.
    /// </summary>
    public static string[] LoadSkillDataText(string fileName)
    {
        string str = string.Format("Excel/{0}", fileName);
        string[] lineArray = null;
        TextAsset asset = (TextAsset)Resources.Load(str, typeof(TextAsset));
        if (asset != null)
        {
            lineArray = asset.text.Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
            Resources.UnloadAsset(asset);
        }
        else
        {
            Debug.LogError("不能获技能表本 :" + str);
        }
        return lineArray;
    }

    public string currentVersion;
    /// <summary>
    /// The whole file text is stored untrimmed. A missing "version" asset throws.
    /// </summary>
    private void InitVersion()
    {
        TextAsset asset = (TextAsset)Resources.Load("version", typeof(TextAsset));
        currentVersion = asset.text;
    }

    //初始化选人界面所需数据.
    private void InitPlayerHeroInfo()
    {
        string[] lineArray = LoadText("PlayerHeroData");
        // Starts at index 3 to skip three header lines. A repeated HeroIndex makes Add throw.
        for (int i = 3; i < lineArray.Length; i++)
        {
            PlayerHeroInfo heroInfo = new PlayerHeroInfo(lineArray[i]);
            showHeroDic.Add(heroInfo.HeroIndex, heroInfo);
        }
    }
    //获得所有英雄的数据.
    public Dictionary<int, PlayerHeroInfo> RetriveWholePlayerHeroData()
    {
        return showHeroDic;
    }

    //获取可选英雄的数据.
    public PlayerHeroInfo RetrivePlayerHeroInfo(int index)
    {
        return showHeroDic[index];
    }

    //初始化NPC表的数据.
    private void InitNpcHeroInfo()
    {
        // Always reads the _cn NPC table, whatever the current language.
        string[] lineArray = LoadSkillDataText("NPCHeroData_cn");

        for (int i = 3; i < lineArray.Length; i++)
        {
            NPCHeroInfo HeroInfo = new NPCHeroInfo(lineArray[i]);
            npcHeroDic.Add(HeroInfo.HeroIndex, HeroInfo);
        }

    }

    //通过ID获取NPC英雄的数据.
    public NPCHeroInfo RetriveNPCHeroInfo(int index)
    {
        return npcHeroDic[index];
    }
    /// <summary>
    /// Linear scan that returns the first match in dictionary enumeration order, or null when no
    /// NPC matches.
    /// </summary>
    public NPCHeroInfo RetriveNpcByModelKey(string key)
    {
        foreach (NPCHeroInfo npcInfo in npcHeroDic.Values)
        {
            if (npcInfo.ModelIDKey.Equals(key))
            {
                return npcInfo;
            }
        }
        return null;
    }
    //初始化技能表.
    private void InitSkillDataInfo()
    {
        // Descriptions load first because each SkillData row copies its name and description from
        // skillDesc. A skill without a description gets empty strings.
        string[] skillDescArray = LoadText("skillDesc");
        for (int i = 1; i < skillDescArray.Length; i++)
        {
            SkillDataDesc skdd = new SkillDataDesc(skillDescArray[i]);
            if (!string.IsNullOrEmpty(skdd.skillID))
            {
                skillDesc.Add(skdd.skillID, skdd);
            }
        }

        string[] lineArray = LoadSkillDataText("SkillData_cn");
        for (int i = 1; i < lineArray.Length; i++)
        {
            SkillData skd = new SkillData(lineArray[i]);
            if (!string.IsNullOrEmpty(skd.skillID))
            {
                if (skillDesc.ContainsKey(skd.skillID))
                {
                    skd.skillName = skillDesc[skd.skillID].skillName;
                    skd.skillDesc = skillDesc[skd.skillID].skillDesc;
                }
                else
                {
                    skd.skillName = string.Empty;
                    skd.skillDesc = string.Empty;
                }
                skillData.Add(skd.skillID, skd);
            }
        }
    }

    public SkillData RetriveSkillByID(string key)
    {
        if (skillData.ContainsKey(key))
        {
            return skillData[key];
        }

        return null;
    }

    private void InitPrestageTypeDataInfo()
    {
        string[] lineArray = LoadText("prestagetypedata");
        for (int i = 1; i < lineArray.Length; i++)
        {
            PrestageTypeData pretyda = new PrestageTypeData(lineArray[i]);
            if (!string.IsNullOrEmpty(pretyda.StageID))
            {
                preTypDic.Add(pretyda.StageID, pretyda);
            }
        }
    }

    public PrestageTypeData RetrivePrestageTypeData(string id)
    {
        if (preTypDic.ContainsKey(id))
        {
            return preTypDic[id];
        }

        return null;
    }

    /// <summary>
    /// Hero indexes 0 to 6 map to fixed skill ids. Any other index leaves skillKey empty, and since
    /// empty ids are never stored, RetriveSkillByID returns null.
    /// </summary>
    public SkillData RetriveNormalSkillData(int heroIndex)
    {
        string skillKey = string.Empty;
        switch (heroIndex)
        {
            case 0:
                skillKey = "shengdianzhanshi1";
                break;
            case 1:
                skillKey = "mofashi1";
                break;
            case 2:
                skillKey = "shoumolieren1";
                break;
            case 3:
                skillKey = "jujianzhanshi1";
                break;
            case 4:
                skillKey = "kuangbaozhanshi";
                break;
            case 5:
                skillKey = "beefire";
                break;
            case 6:
                skillKey = "shengguangjisi";
                break;
            default:
                break;
        }
        return RetriveSkillByID(skillKey);
    }

    private Dictionary<int, VFXData> vfxdic = new Dictionary<int, VFXData>();
    private void InitVFXDataInfo()
    {
        string[] lineArray = LoadSkillDataText("vfxdata_cn");

        for (int i = 1; i < lineArray.Length; i++)
        {
            VFXData vd = new VFXData(lineArray[i]);
            vfxdic.Add(vd.VFXID, vd);
        }
    }
    public VFXData RetriveVFXByID(int key)
    {
        if (vfxdic.ContainsKey(key))
        {
            return vfxdic[key];
        }

        return null;
    }

    private Dictionary<string, PrestageGoldData> goldInfoDic = new Dictionary<string, PrestageGoldData>();
    private void InitPrestageGoldDataInfo()
    {
        string[] lineArray = LoadText("prestagegolddata");
        for (int i = 1; i < lineArray.Length; i++)
        {
            // Unlike the stage-type table, rows with empty ids are not skipped here, and a
            // duplicate ID makes Add throw.
            PrestageGoldData pretyda = new PrestageGoldData(lineArray[i]);
            goldInfoDic.Add(pretyda.ID, pretyda);
        }
    }
    public PrestageGoldData RetrivePrestageGoldData(string id)
    {
        if (goldInfoDic.ContainsKey(id))
        {
            return goldInfoDic[id];
        }
        return null;
    }

    private Dictionary<string, TaskData> mainTaskDic = new Dictionary<string, TaskData>();
    private void InitMainTaskData()
    {
        string[] lineArray = LoadText("maintask");
        for (int i = 1; i < lineArray.Length; i++)
        {
            TaskData task = new TaskData(lineArray[i]);
            mainTaskDic.Add(task.TaskID, task);
        }
    }
    public TaskData RetriveMainTaskData(string id)
    {
        if (mainTaskDic.ContainsKey(id))
        {
            return mainTaskDic[id];
        }
        return null;
    }

    private Dictionary<string, TaskData> assistTaskDic = new Dictionary<string, TaskData>();
    private void InitAssistTaskData()
    {
        // Reads the same "maintask" table as InitMainTaskData.
        string[] lineArray = LoadText("maintask");
        for (int i = 1; i < lineArray.Length; i++)
        {
            TaskData task = new TaskData(lineArray[i]);
            assistTaskDic.Add(task.TaskID, task);
        }
    }
    public TaskData RetriveAssistTaskData(string id)
    {
        if (assistTaskDic.ContainsKey(id))
        {
            return assistTaskDic[id];
        }
        return null;
    }

    private List<EquipGemData> gems = new List<EquipGemData>();
    private void InitEquipGems()
    {
        string[] lineArray = LoadText("equipGem");
        // Starts at index 2, skipping two header lines.
        for (int i = 2; i < lineArray.Length; i++)
        {
            EquipGemData gemData = new EquipGemData(lineArray[i]);
            gems.Add(gemData);
        }
    }

    /// <summary>
    /// When nothing matches, gem still holds the last list element when the loop ends, so that
    /// element is returned. Only an empty list yields null.
    /// </summary>
    public EquipGemData RetriveGemData(EquipGemData.GemColorType color, int grade)
    {
        EquipGemData gem = null;
        for (int i = 0; i < gems.Count; i++)
        {
            gem = gems[i];
            if (gem.colorType == color && gem.grade == grade)
            {
                break;
            }
        }
        return gem;
    }

    /// <summary>
    /// Unlike the color/grade overload, this returns null when no gemID matches.
    /// </summary>
    public EquipGemData RetriveGemData(string gemid)
    {
        EquipGemData gem = null;
        for (int i = 0; i < gems.Count; i++)
        {
            if (gems[i].gemID == gemid)
            {
                gem = gems[i];
                break;
            }
        }
        return gem;
    }

    private Dictionary<string, SuitData> suitDic = new Dictionary<string, SuitData>();
    private void InitSuitData()
    {
        string[] lineArray = LoadText("suitdata");
        for (int i = 2; i < lineArray.Length; i++)
        {
            SuitData data = new SuitData(lineArray[i]);
            suitDic.Add(data.suitKey, data);
        }
    }

    public SuitData RetriveSuitData(string key)
    {
        if (suitDic.ContainsKey(key))
        {
            return suitDic[key];
        }
        return null;
    }

    private List<randomName> RandomNameData = new List<randomName>();
    /// <summary>
    /// Each randomName constructor adds its cells to randomName's static lists. The new object
    /// itself is discarded, and a second call would add every name again.
    /// </summary>
    private void RandomName()
    {
        string[] lineArray = LoadText("randomName");
        for (int i = 1; i < lineArray.Length; i++)
        {
            randomName Name = new randomName(lineArray[i]);

        }
    }

    #region 识图

    //关卡信息字典
    private Dictionary<string, SMapData> MapDvalueDic = new Dictionary<string, SMapData>();
    /// <summary>
    /// Rows with an empty scene name are skipped, and a duplicate scene name makes Add throw.
    /// </summary>
    private void MapDvalueDataInfo()
    {
        string[] lineArray = LoadSkillDataText("mapDvalue_cn");
        for (int i = 1; i < lineArray.Length; i++)
        {
            SMapData data = new SMapData(lineArray[i]);
            if (!string.IsNullOrEmpty(data.Scenename))
            {
                MapDvalueDic.Add(data.Scenename, data);
            }
        }
    }
    /// <summary>
    /// An unknown scene falls back to the "w1" entry, and throws if the table has no "w1" row.
    /// </summary>
    public SMapData RetriveMapDataBySceneName(string SceneName)
    {
        if (MapDvalueDic.ContainsKey(SceneName))
        {
            return MapDvalueDic[SceneName];
        }
        return MapDvalueDic["w1"];

    }
    #endregion 

}
/// <summary>
/// name is a rich-text format string with {0} for the text, and color holds the same color as the
/// tag. n = 4 gives remainder 1 and the bright tag. A negative n gives a negative remainder, for
/// example -1, and falls to default, the darker tag.
/// </summary>
public class StrAndColor
{
    public string name;
    public Color color;
    public StrAndColor(int n)
    {
        int index = n % 3;
        Debug.Log(n + "   " + index);
        switch (index)
        {
            case 0:
                name = "<color=#259001FF>{0}</color>";
                color = new Color32(37, 144, 01, 255);
                break;
            case 1:
                name = "<color=#00FF00FF>{0}</color>";
                color = new Color32(00, 255, 00, 255);
                break;
            case 2:
                name = "<color=#00FF00FF>{0}</color>";
                color = new Color32(00, 255, 00, 255);
                break;
            default:
                name = "<color=#259001FF>{0}</color>";
                color = new Color32(37, 144, 01, 255);
                break;
        }

    }
}
/// <summary>
/// Column 0 goes to RandomName and column 1 to RandomXing. Empty cells are skipped, so the two
/// static lists can end up with different lengths.
/// </summary>
public class randomName
{
    public static List<string> RandomXing = new List<string>();
    public static List<string> RandomName = new List<string>();
    public randomName(string content)
    {
        string[] strArray = content.Split('\t');
        if (strArray.Length > 0 && !string.IsNullOrEmpty(strArray[0]))
        {
            RandomName.Add(strArray[0]);
        }
        if (strArray.Length > 1 && !string.IsNullOrEmpty(strArray[1]))
        {
            RandomXing.Add(strArray[1]);
        }

    }
}
