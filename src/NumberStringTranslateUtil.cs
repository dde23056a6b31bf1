/*
 * Maps numeric item grades, body slots, bind states, job and prop indexes, prestige levels and NPC
 * head functions to localized display text, rich-text color tags and resource icon paths. Item
 * grades fall into four tiers: 0–2, 3–7, 8–11 and 12–18. Each tier is a static NameAndColor
 * holding a color-tag template, a grade icon path and a top/bottom color pair. The grade methods
 * switch on these bands and fall back to the first tier for any other value. Text lookups go
 * through Localization.Instance, often using an enum member's name as the key, so enum order and
 * spelling define the mapping from ints.
 */
using UnityEngine;
/// <summary>
/// Groups one grade tier's name template and icon path with the two colors that SetNameTwoColor
/// copies onto a TextTwoColor.
/// </summary>
public class NameAndColor
{
    public NameAndColor(string namecolor, string gradePath, Color colorTop, Color colorBottom)
    {
        NameAndGrade = new NameAndGrade(namecolor, gradePath);
        ColorTop = colorTop;
        ColorBottom = colorBottom;
    }
    public NameAndGrade NameAndGrade;
    public Color ColorTop;
    public Color ColorBottom;
}
public class NameAndGrade
{
    public NameAndGrade(string namecolor, string gradePath)
    {
        Namecolor = namecolor;
        GradePath = gradePath;
    }
    /// <summary>
    /// A composite format string: its {0} slot receives the localized item name, wrapping it in
    /// this tier's color tag.
    /// </summary>
    public string Namecolor;
    public string GradePath;
}
/// <summary>
/// Result of SetGenerallyNameAndGradePath: an already formatted, colored display name together with
/// the tier's grade icon path.
/// </summary>
public class GradeNameAndIconPath
{
    public GradeNameAndIconPath(string showname, string iconPath) 
    {
        showName = showname;
        IconPath = iconPath;
    }
    public string showName;
    public string IconPath;
}
/// <summary>
/// 数字字符翻译
/// </summary>
public class NumberStringTranslateUtil 
{
    
    /// <summary>
    /// Member names are used as localization keys by RetrivePrestageTitle, and their order fixes
    /// which int selects which key (0 selects sw_01, 5 selects sw_06).
    /// </summary>
    private enum SWType
    {
        sw_01,
        sw_02,
        sw_03,
        sw_04,
        sw_05,
        sw_06
    }
    /// <summary>
    /// RetriveBindState casts an int to this enum and uses the member name as a localization key,
    /// so order matters: 0 is notBound and 3 is binded.
    /// </summary>
    private enum BoundType
    { 
        notBound,
        equipBound,
        bop,
        binded
    } 
   
    /// <summary>
    /// Tier for grades 0–2, and the fallback for any grade outside 0–18 in the grade lookups,
    /// though not in SetNameTwoColor. Unlike the other three tiers it is public.
    /// </summary>
    static public NameAndColor w012 = new NameAndColor(
        "<color=#FFFFFFFF>{0}</color>",
        "ICON/grade_1",
        new Color32(253, 238, 243, 255), new Color32(176, 176, 176, 255));
    static private NameAndColor w38 = new NameAndColor("<color=#3EA5FBFF>{0}</color>",
        "ICON/grade_2",
        new Color32(136, 168, 242, 255),new Color32(108, 121, 218, 255));
    static private NameAndColor w911 = new NameAndColor("<color=#93FE00FF>{0}</color>",
       "ICON/grade_3",
        new Color32(13, 255, 70, 255), new Color32(123, 255, 81, 192));
    static private NameAndColor w1215 = new NameAndColor("<color=#FC0FFFFF>{0}</color>",
        "ICON/grade_4",
        new Color32(231, 134, 249, 255),new Color32(196, 100, 236, 255));

    /// <summary>
    /// Same banding as the other grade lookups; for example grade 9 falls in 8–11 and returns
    /// w911's icon path, and grade 25 hits the default and returns w012's.
    /// </summary>
    static public string RetriveGradeIcon(int grade)
    {
        switch (grade)
        {
            case 0:
            case 1:
            case 2:
                return w012.NameAndGrade.GradePath;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                return w38.NameAndGrade.GradePath;
            case 8:
            case 9:
            case 10:
            case 11:
                return w911.NameAndGrade.GradePath;
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
                return w1215.NameAndGrade.GradePath;
            default:
                return w012.NameAndGrade.GradePath;
        }
    }
    /// <summary>
    /// Returns the shared static NameAndGrade instance itself, so a caller that assigns to its
    /// fields changes the result for every later lookup of that tier.
    /// </summary>
    static public NameAndGrade RetriveNameAndGradeIcon(int grade)
    {
        switch (grade)
        {
            case 0:
            case 1:
            case 2:
                return w012.NameAndGrade;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                return w38.NameAndGrade;
            case 8:
            case 9:
            case 10:
            case 11:
                return w911.NameAndGrade;
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
                return w1215.NameAndGrade;
            default:
                return w012.NameAndGrade;
        }
    }

    /// <summary>
    /// Ordinals are significant: RetriveBodyPosition casts an int to this enum and uses the member
    /// name as a localization key, so 1 maps to head and 12 to cloak.
    /// </summary>
    public enum BodyPosition
    {
        none,
        head,
        chest,
        leg,
        hand,
        foot,
        weapon,
        ACC,
        ring,
        belt,
        cuff,
        neck,
        cloak
    }
    static public string RetriveGameLevel(int level)
    {
        // Any level other than 1, 2 or 3 returns this fixed, unlocalized default text unchanged.
        string name = "普通级";
        if (1 == level)
        {
            name = string.Format("<color=#c8c8c8FF>({0})</color>",Localization.Instance["ordinaryBtn"]);
        }
        else if (2 == level)
        {
            name = string.Format("<color=#218fa6FF>({0})</color>", Localization.Instance["nightMareBtn"]);
        }
        else if (3 == level)
        {
            name = string.Format("<color=#b41a1aFF>({0})</color>", Localization.Instance["hellBtn"]);
        }
		return name;
    }
	static public string RetriveBodyPosition(int pos)
	{
		// cloak is 12, so values up to 12 use their own member name as the key; 13 or more fall
		// back to the head key.
		if(pos < (int)BodyPosition.cloak+1)
		{
			 return Localization.Instance[((BodyPosition)pos).ToString()];
		}
		else
		{
			return Localization.Instance[BodyPosition.head.ToString()];
		}
	}
	static public string RetriveBindState(int state)
    {
		// binded is 3, so 0–3 map to their own keys and anything larger uses the notBound key.
		if(state<(int)BoundType.binded+1)
		{
			return Localization.Instance[((BoundType)state).ToString()];
		}
		else
		{
			return  Localization.Instance[BoundType.notBound.ToString()];
		}
        
    }
    static public string RetriveMainAttriType(int main)
    {
        // Values other than 1 and 2 return an empty string, not a localized default.
        string attriType = string.Empty;
        if (1 == main)
        {
            attriType = Localization.Instance["defenseDesc"];
        }
        else if (2 == main)
        {
            attriType = Localization.Instance["attackDesc"];
        }
        return attriType;
    }
    static public string RetriveCommerceState(int sell)
    {
        // Only 0 and 1 are mapped; any other value yields an empty string.
        string sellType = string.Empty;
        if (0 == sell)
        {
            sellType = Localization.Instance["notran"];
        }
        else if (1 == sell)
        {
            sellType = Localization.Instance["cantran"];
        }
        return sellType;
    }
    /// <summary>
    /// Returns only an opening color tag with no closing tag, so the caller must append its text
    /// and close the tag. The tag for grades 0–2 and for the fallback differs from w012's template.
    /// </summary>
    static public string RetriveOnSaleGoodsColor(int grade)
    {
        string color = "<color=#C8C4C1>";
        switch (grade)
        {
            case 0:
            case 1:
            case 2:
                color = "<color=#C8C4C1>";
                break;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                color = "<color=#3EA5FBFF>";
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                color = "<color=#93FE00FF>";
                break;
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
                color = "<color=#FC0FFFFF>";
                break;
            default:
                color = "<color=#C8C4C1>";
                break;
        }
        return color;
    }
    /// <summary>
    /// twoColor must be non-null. The switch has no default, so a grade outside 0–18 leaves the
    /// component's existing colors unchanged.
    /// </summary>
    static public void SetNameTwoColor(TextTwoColor twoColor, int grade)
    {
        switch (grade)
        {
            case 0:
            case 1:
            case 2:
                twoColor.colorTop = w012.ColorTop;
                twoColor.colorBottom = w012.ColorBottom;
                break;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                twoColor.colorTop = w38.ColorTop;
                twoColor.colorBottom = w38.ColorBottom;
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                twoColor.colorTop = w911.ColorTop;
                twoColor.colorBottom = w911.ColorBottom;
                break;
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
                twoColor.colorTop = w1215.ColorTop;
                twoColor.colorBottom = w1215.ColorBottom;
                break;     
        }
    }
    static public string SetPrefixName(string prefixNameContent, int grade)
    {
        // The content is a '*'-separated list of localization keys. For example "a*b" splits into
        // two pieces, so the multi-key branch runs; a string without '*' yields one piece and the
        // whole string is used as a single key.
        string[] prefixName = prefixNameContent.Split('*');
        if (prefixName.Length > 1)
        {
            string nameContent = string.Empty;
            for (int i = 0; i < prefixName.Length; ++i)
            {
                // Empty pieces, such as those from a leading, trailing or doubled '*', are skipped
                // rather than looked up.
                if (string.IsNullOrEmpty(prefixName[i]) == false)
                {
                    // Each localized piece is followed by DataManager.Instance.connectfu, so the
                    // joined text also ends with it.
                    nameContent += Localization.Instance[prefixName[i]] + DataManager.Instance.connectfu;
                }
            }
            // Only trailing space characters are trimmed before the joined text is inserted into
            // the tier's color template.
            return string.Format(RetriveGoodsColorName(grade), nameContent.TrimEnd(' '));
        }
        else
        {
            return string.Format(RetriveGoodsColorName(grade), Localization.Instance[prefixName[0]]);
        }
    }
    static public string SetGenerallyName(string originalgoodname, int grade)
    {
        // Localizes the key, then wraps it in the tier's color template, using the same banding
        // and fallback as RetriveGoodsColorName.
        return string.Format(RetriveGoodsColorName(grade), Localization.Instance[originalgoodname]);
    }
	
	static public GradeNameAndIconPath SetGenerallyNameAndGradePath(string originalgoodname, int grade)
	{
        // Fetches template and icon path from a single tier lookup so the colored name and the
        // grade icon always come from the same tier.
        NameAndGrade nameAndGrade = RetriveNameAndGradeIcon(grade);
        return new GradeNameAndIconPath( string.Format(nameAndGrade.Namecolor, Localization.Instance[originalgoodname]),nameAndGrade.GradePath);
    }

    /// <summary>
    /// Returns the unformatted template containing {0}; SetPrefixName and SetGenerallyName fill it
    /// with localized text.
    /// </summary>
    static public string RetriveGoodsColorName(int grade)
    {
        switch (grade)
        {
            case 0:
            case 1:
            case 2:
                return w012.NameAndGrade.Namecolor;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                return w38.NameAndGrade.Namecolor;
            case 8:
            case 9:
            case 10:
            case 11:
                return w911.NameAndGrade.Namecolor;
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
                return w1215.NameAndGrade.Namecolor;
            default:
                return w012.NameAndGrade.Namecolor;
        }
    }

    static public string RetriveStateIcon(NpcHeadFunc type)
    {
        // Function types not listed in the switch fall through to the default and return an empty
        // string, not a path.
        string iconPath = string.Empty;
        switch (type)
        {
            case NpcHeadFunc.TALK_TYPE:
                iconPath = "UI/header_talking_btn";
                break;
            case NpcHeadFunc.SUNDRY_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.EQUIP_FIX_TYPE:
                iconPath = "UI/Head_Fix_Btn";
                break;
            case NpcHeadFunc.NOTHING_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.EQUIP_SHOP_TYPE:
            case NpcHeadFunc.AUCTION_SHOP_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.GAMBLE_SHOP_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.PRESTIGE_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.JEWELRY_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.FEFINE_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.ATTACK_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.EASTER_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.DICER_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.LEVEL_GIDT_TYPE:
                iconPath = "UI/header_levelAward_btn";
                break;
            case NpcHeadFunc.DUANZAO_LEVEL_TYPE:
            case NpcHeadFunc.JINGLIAN_LEVEL_TYPE:
                iconPath = "UI/header_fix_btn";
                break;
            case NpcHeadFunc.TAKE_IT_TYPE:
                iconPath = "ICON/13suojiahushou";
                break;
            case NpcHeadFunc.WAREHOUSE_TYPE:
                iconPath = "UI/header_gather_btn";
                break;
            case NpcHeadFunc.NONE_STATE_TYPE:
                iconPath = "UI/header_market_btn";
                break;
            case NpcHeadFunc.NO_RECEIVE_TASK_TYPE:
                iconPath = "UI/grayattentions";
                break;
            case NpcHeadFunc.CAN_RECEIVE_TASK_TYPE:
                iconPath = "UI/header_talking_btn";
                break;
            case NpcHeadFunc.NO_COMMIT_TASK_TYPE:
                iconPath = "UI/grayquestions";
                break;
            case NpcHeadFunc.CAN_COMMIT_TASK_TYPE:
                iconPath = "UI/yellowquestions";
                break;
            case NpcHeadFunc.MINE_TYPE:
                iconPath = "ICON/caikuang";
                break;
            case NpcHeadFunc.MEDICIAN_TYPE:
                iconPath = "ICON/caiyao";
                break;
            case NpcHeadFunc.FISH_TYPE:
                iconPath = "ICON/wuqinghushou";
                break;
            case NpcHeadFunc.JAR_TYPE:
            case NpcHeadFunc.GIFT_BOX_TYPE:
                iconPath = "UI/header_gather_btn";
                break;
            case NpcHeadFunc.SPECIAL_DOOR_TYPE:
                iconPath = "UI/yellowquestions";
                break;
            default:
                break;
        }
        return iconPath;
    }
	//职业
	enum HeroJobStr
	{
		/// <summary>
		/// noauthor is 99, well outside the range check in RetriveHeroJob, so index 99 returns an
		/// empty string rather than its key.
		/// </summary>
		sdqs,
		mfs,
		smlr,
		jjzs,
		kzs,
		noauthor = 99
	}
	
	enum HeroJobIcon
	{
		/// <summary>
		/// Member names are appended to "ICON/" to form icon paths, so renaming a member changes
		/// the resource that gets loaded.
		/// </summary>
		shengdianzhanshjob,
		mofashijob,
		shoumolierenjob,
		jujianzhanshijob,
		kuangzhanshijob
	}
	
	static public string RetriveHeroJob(int jobIndex)
	{
		// kzs is 4, so indexes 0–4 are localized by member name and anything higher yields an
		// empty string.
		if(jobIndex < (int)HeroJobStr.kzs+1)
		{
			return Localization.Instance[((HeroJobStr)jobIndex).ToString()];
		}
		else
		{
			return string.Empty;
		}
	}
	static public string RetriveHeroJobIcon(int jobIndex)
	{
		// Indexes above 4 fall back to the first job icon instead of returning nothing.
		if(jobIndex < (int)HeroJobIcon.kuangzhanshijob + 1)
		{
			// For example index 2 gives "ICON/shoumolierenjob".
			string jobIconPath = ("ICON/" + ((HeroJobIcon)jobIndex).ToString());
			return jobIconPath;
		}
		else
		{
			string iicon = ("ICON/" + (HeroJobIcon.shengdianzhanshjob).ToString());
			return iicon;
		}
	}

	private enum HeroIcon
	{
		/// <summary>
		/// Member names double as resource names under "ICON/"; RetriveHeroIcon maps index 0–4 by
		/// position and falls back to the first member.
		/// </summary>
		shengdianqishi,
		mofashi,
		shoumolieren,
		jujianzhanshi,
		kuangzhanshi
	}
	static public string RetriveHeroIcon(int Index)
	{
		if(Index < (int)HeroIcon.kuangzhanshi + 1)
		{
			// For example index 1 gives "ICON/mofashi".
			string headIconPath = ("ICON/" + ((HeroIcon)Index).ToString());
			return headIconPath;
		}
		else
		{
			string headIcon = ("ICON/" + (HeroIcon.shengdianqishi).ToString());
			return headIcon;
		}
	}
	//道具类型
	enum PropType
	{
		/// <summary>
		/// Names are localization keys and ordinals are the int type codes, so 0 is cailiao and 3
		/// is qita.
		/// </summary>
		cailiao,
		shiwu,
		baoshi,
        qita
	}
	static public string RetrivePropType(int type)
	{
		// qita is 3, so 0–3 use their own key and anything larger uses the cailiao key.
		if(type < (int)PropType.qita+1)
		{
			return Localization.Instance[((PropType)type).ToString()];
		}
		else
		{
			return  Localization.Instance[PropType.cailiao.ToString()];
		}
		
	}
	static public string RetrivePrestageTitle(int type)
	{
		// sw_06 is 5, so 0–5 map to their own key and larger values use the sw_01 key.
		if(type < (int)SWType.sw_06 +1)
		{
			return Localization.Instance[((SWType)type).ToString()];
		}
		else
		{
			return Localization.Instance[SWType.sw_01.ToString()];
		}
	}

    static public string RetriveStateName(NpcHeadFunc type)
    {
        // Unlike RetriveStateIcon, unlisted function types still get text, because the default
        // case uses the "dh" key.
        string stateName = null;
        switch (type)
        {
            case NpcHeadFunc.TALK_TYPE:
                stateName = Localization.Instance["dh"];
                break;
            case NpcHeadFunc.SUNDRY_TYPE:
                stateName = Localization.Instance["shopName3"];
                break;
            case NpcHeadFunc.EQUIP_FIX_TYPE:
                stateName = Localization.Instance["vulcanFixTitle"];
                break;
            case NpcHeadFunc.EQUIP_SHOP_TYPE:
                stateName = Localization.Instance["shopName1"];
                break;
            case NpcHeadFunc.AUCTION_SHOP_TYPE:
                stateName = Localization.Instance["shopName5"];
                break;
            case NpcHeadFunc.GAMBLE_SHOP_TYPE:
                stateName = Localization.Instance["shopName2"];
                break;
            case NpcHeadFunc.PRESTIGE_TYPE:
                stateName = Localization.Instance["prestageIntroTitle"];
                break;
            case NpcHeadFunc.DUANZAO_LEVEL_TYPE:
                stateName = Localization.Instance["lifeSkillMake"];
                break;
            case NpcHeadFunc.JINGLIAN_LEVEL_TYPE:
                stateName = Localization.Instance["jluvs"];
                break;
            case NpcHeadFunc.WAREHOUSE_TYPE:
                stateName = Localization.Instance["cangku"];
                break;
            case NpcHeadFunc.NO_RECEIVE_TASK_TYPE:
                stateName = Localization.Instance["dh"];
                break;
            case NpcHeadFunc.CAN_RECEIVE_TASK_TYPE:
                stateName = Localization.Instance["dh"];
                break;
            case NpcHeadFunc.NO_COMMIT_TASK_TYPE:
                stateName = Localization.Instance["dh"];
                break;
            case NpcHeadFunc.CAN_COMMIT_TASK_TYPE:
                stateName = Localization.Instance["dh"];
                break;
            case NpcHeadFunc.MINE_TYPE:
            case NpcHeadFunc.MEDICIAN_TYPE:
            case NpcHeadFunc.FISH_TYPE:
            case NpcHeadFunc.GIFT_BOX_TYPE:
                stateName = Localization.Instance["cj"];
                break;
            case NpcHeadFunc.JAR_TYPE:
                stateName = Localization.Instance["cj"];
                break;
            default:
                stateName = Localization.Instance["dh"];
                break;
        }
        return stateName;
    }
}
