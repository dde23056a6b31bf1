/*
 * Parses one '~'-separated equipment record into display properties, and builds rich-text tooltip
 * blocks when the authorization flag is set. The constructor reads each field by its fixed
 * position. A field is read only when it is present and non-empty, so a short or sparse record
 * leaves the later properties at their defaults. Numeric codes and keys are turned into names,
 * labels, gem data and suit data through NumberStringTranslateUtil, Localization and DataManager.
 * The text blocks are built last, because they read the properties filled in earlier.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// Every property has a private setter except sellDesc, wholeDesc and count, which callers can
/// overwrite after construction.
/// </summary>
public class CommonEquipInfo
{

    public string equipID { get; private set; }//装备id
    public string gradIconPath { get; private set; }//品级图标路径
    public string iconPath { get; private set; }//图标路径
    /// <summary>
    /// Copied raw from field 3 with no number check, and left public so callers can replace it
    /// later.
    /// </summary>
    public string sellDesc { get; set; }//出售价格
    public string equipName { get; private set; }//装备名字
    public string mainAttTitle { get; private set; }//装备主属性名
    public string mainAttNumber { get; private set; }//装备属性值
    public string limitLevel { get; private set; }//限制等级
    public string limitJob { get; private set; }//限制使用职业
    public string equipPosTitle { get; private set; }//装备位置名称
    /// <summary>
    /// Holds the raw numeric position code from field 9, while equipPosTitle holds its translated
    /// name.
    /// </summary>
    public int pos { get; private set; }//装备部位
    public string equipBindState { get; private set; }//绑定状态
    /// <summary>
    /// True only when field 11 parses to exactly 1. It gates all text building at the end of the
    /// constructor, so when it is false, basicAttriText1, basicAttriText2, expandAttriText and
    /// wholeDesc stay null.
    /// </summary>
    public bool isAuthorState { get; private set; }//是否授权
    public string isCanSell { get; private set; }//是否可以出售
    public string naijiuDesc { get; private set; }//耐久度
    public string liliang { get; private set; }//力量
    public string minjie { get; private set; }//敏捷
    public string zhili { get; private set; }//智力
    public string naili { get; private set; }//耐力
    public string duoshan { get; private set; }//闪避
    public string mingzhong { get; private set; }//命中
    public string zhaojia { get; private set; }//招架
    public string baoji { get; private set; }//暴击
    public string shengming { get; private set; }//生命
    public string fali { get; private set; }//法力
    public string fangyujibie { get; private set; }//防御级别
    public string wuqishanghai { get; private set; }//武器伤害
    public string fangyufujia { get; private set; }//防御附加
    public string yasuixingdaji { get; private set; }//压碎型打击
    public string zhimingyiji { get; private set; }//致命一击
    public string wupinnaijiu { get; private set; }//物品耐久
    public string touqushengming { get; private set; }//偷取生命值
    public string touqufali { get; private set; }//偷取法力值
    public string shengminghuifu { get; private set; }//生命回复
    public string falihuifu { get; private set; }//法力回复
    public string suijizengqiangshanghai { get; private set; }//随机增强伤害
    public string huodemofazbjilv { get; private set; }//获得魔法值几率
    public string ewaijinbihuode { get; private set; }//额外金币获得
    /// <summary>
    /// Each slot flag is true only when its field (48 blue, 49 red, 50 yellow) parses to exactly 1.
    /// Any other number, or a missing field, leaves the slot closed.
    /// </summary>
    public bool isHaveBlueHold { get; private set; }//是否开孔
    public bool isHaveRedHold { get; private set; }//是否开孔
    public bool isHaveYellowHold { get; private set; }//是否开孔
    public int blueGrade { get; private set; }//蓝宝石等级
    public int redGrade { get; private set; }//红宝石等级
    public int yellowGrade { get; private set; }//黄宝石等级
    /// <summary>
    /// Used as the key for DataManager.RetriveSuitData when the tooltip is built.
    /// </summary>
    public string taozhuangID { get; private set; }//套装信息
    /// <summary>
    /// Used as a Localization key when the tooltip is built, except for the value "0", which gets a
    /// fixed literal text instead.
    /// </summary>
    public string fumodesc { get; private set; }//附魔描述
    public string authorSpend { get; private set; }// 授权消耗

    public string chuanjia { get;private set; }//穿甲
    public string renxing { get; private set; }//韧性
    public string mofagongji { get; private set; }//魔法攻击
    public string mofafangyu { get; private set; }//魔法防御
    public string relife { get; private set; }//复活
    public string remofa { get; private set; }//魔法折磨
    public string xuanyun { get; private set; }//减少晕眩持续时间
    public string bingdong { get; private set; }//减少冰冻持续时间
    public string atkquick { get; private set; }//增加攻击速度
    public string mvquick { get; private set; }//增加移动速度
    public string choas { get; private set; }//加深减速效果
    public string frozendamage { get; private set; }//冰冻伤害
    public string poisoningdamage { get; private set; }//中毒伤害
    public string frozenresistance { get; private set; }//冰冻抗性
    public string poisoningresistance { get; private set; }//中毒抗性


    /// <summary>
    /// Each of these two texts holds four stats, one line per stat. The first holds strength,
    /// agility, intellect and stamina; the second holds the next four. The trailing newline is
    /// trimmed from both.
    /// </summary>
    public string basicAttriText1 { get; private set; }//基础属性
    public string basicAttriText2 { get; private set; }//基础属性
    public string expandAttriText { get; private set; }//拓展属性
    public string suitDesc { get; private set; }//套装描述
    /// <summary>
    /// The combined tooltip text assembled at the end of the constructor. It has a public setter so
    /// callers can replace it.
    /// </summary>
    public string wholeDesc { get; set; }// 总的属性信息
    public string wholeDesc1 { get; private set; }// 绑定提示
    /// <summary>
    /// Parsed from field 1 before anything else uses it, because the icon lookup and the
    /// prefix-name lookup both take it as input.
    /// </summary>
    public int grade { get; private set; }//物品等级
    public string count { get; set; }

    public string baoshiBuilderText { get; private set; }
    public string suitBuilderText { get; private set; }
    /// <summary>
    /// Any numeric field (1, 5, 8 to 12, and 48 to 53) that holds non-integer text makes int.Parse
    /// throw a FormatException. No property set after that point gets filled.
    /// </summary>
    public CommonEquipInfo(string content)
    {
        // Split keeps empty entries, so a record such as "id~~icon" gives an empty field 1 that is
        // skipped. The later fields keep their positions and do not shift.
        string[] contents = content.Split('~');
        for (int i = 0; i < contents.Length; i++)
        {
            // Logs every field with its index, making one Debug.Log call per field.
            Debug.Log(i + "----" + contents[i]);
        }
        // 装备id
        if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
        {
            equipID = contents[0];
        }
        // 物品等级
        if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
        {
            // For the record "A1~3~sword", grade becomes 3, and that value is passed into
            // SetGenerallyNameAndGradePath on the next field.
            grade = int.Parse(contents[1]);
        }
        // 图标路径
        if (contents.Length > 2 && !string.IsNullOrEmpty(contents[2]))
        {
            // The raw value is used twice. It gets an "ICON/" prefix for iconPath, so "sword"
            // becomes "ICON/sword", and it is passed unchanged to the name and grade-icon lookup.
            iconPath = "ICON/" + contents[2];
            // This lookup supplies the default equipment name and the grade icon. Field 4 can
            // later replace the name.
            GradeNameAndIconPath gnai = NumberStringTranslateUtil.SetGenerallyNameAndGradePath(contents[2], grade);
            equipName = gnai.showName;
            gradIconPath = gnai.IconPath;
        }
        // 出售价格
        if (contents.Length > 3 && !string.IsNullOrEmpty(contents[3]))
        {
            sellDesc = contents[3];
        }
        // 装备名
        if (contents.Length > 4 && !string.IsNullOrEmpty(contents[4]))
        {
            // The value "0" means there is no prefix name, so the name from the icon lookup is
            // kept. Any other value replaces it with the result of SetPrefixName for the current
            // grade.
            if (contents[4] != "0")
            {
                equipName = NumberStringTranslateUtil.SetPrefixName(contents[4], grade);
            }
        }
        // 属性的模板
        string statusTemp = null;
        // 魔法属性的类型
        if (contents.Length > 5 && !string.IsNullOrEmpty(contents[5]))
        {
            // Type 1 selects the defense label with a green template, and type 2 selects the
            // attack label with a red template. Any other number leaves both mainAttTitle and the
            // template null.
            int magicAttrtputeType = int.Parse(contents[5]);
            if (magicAttrtputeType == 1)
            {
                mainAttTitle = Localization.Instance["defenseDesc"];
                statusTemp = "<color=#1ABA0CFF>+{0}</color>";
            }
            else if (magicAttrtputeType == 2)
            {
                mainAttTitle = Localization.Instance["attackDesc"];
                statusTemp = "<color=#ED3400FF>+{0}</color>";
            }
        }
        // 魔法的值
        if (contents.Length > 6 && !string.IsNullOrEmpty(contents[6]))
        {
            // If field 5 was missing or not 1 or 2, statusTemp is null and the raw value is kept.
            mainAttNumber = statusTemp == null ? contents[6] : string.Format(statusTemp, contents[6]);
        }

        //等级
        if (contents.Length > 7 && !string.IsNullOrEmpty(contents[7]))
        {
            // Kept as raw text and not parsed as a number.
            limitLevel = contents[7];
        }
        // 职业限制
        if (contents.Length > 8 && !string.IsNullOrEmpty(contents[8]))
        {
            // The job code is translated to a name by NumberStringTranslateUtil.
            int jobType = int.Parse(contents[8]);
            limitJob = NumberStringTranslateUtil.RetriveHeroJob(jobType);
        }
        else
        {
            // Reached when field 8 is missing or empty, so a record with no job restriction shows
            // the localized "any" label.
            limitJob = Localization.Instance["any"];
        }

        // 装备戴上的位置
        if (contents.Length > 9 && !string.IsNullOrEmpty(contents[9]))
        {
            pos = int.Parse(contents[9]);
            // The translated position name is set only when field 9 is present.
            equipPosTitle = NumberStringTranslateUtil.RetriveBodyPosition(pos);
        }
        // 绑定状态
        if (contents.Length > 10 && !string.IsNullOrEmpty(contents[10]))
        {
            int bingDingState = int.Parse(contents[10]);
            // The binding code is translated by NumberStringTranslateUtil. A missing field leaves
            // equipBindState null.
            equipBindState = NumberStringTranslateUtil.RetriveBindState(bingDingState);
        }
        // 是否带有授权标识
        if (contents.Length > 11 && !string.IsNullOrEmpty(contents[11]))
        {
            // Only the exact value 1 counts as authorized. Values such as 2 count as not
            // authorized.
            isAuthorState = int.Parse(contents[11]) == 1;
        }
        // 出售绑定状态
        if (contents.Length > 12 && !string.IsNullOrEmpty(contents[12]))
        {
            int exceptState = int.Parse(contents[12]);
            // Values 0 and 1 map to the two localized tradability labels. Any other value leaves
            // isCanSell null.
            if (exceptState == 0)
            {
                isCanSell = Localization.Instance["notran"];
            }
            else if(exceptState == 1)
            {
                isCanSell = Localization.Instance["cantran"];
            }
        }
        // 耐久度
        if (contents.Length > 13 && !string.IsNullOrEmpty(contents[13]))
        {
            // Durability is kept as raw text.
            naijiuDesc = contents[13];
        }


        // 力量
        if (contents.Length > 14 && !string.IsNullOrEmpty(contents[14]))
        {
            // Fields 14 through 46 are copied as strings with no number check, so whatever text
            // the record holds is later shown as it is.
            liliang = contents[14];
        }
        // 敏捷
        if (contents.Length > 15 && !string.IsNullOrEmpty(contents[15]))
        {
            minjie = contents[15];
        }
        // 智力
        if (contents.Length > 16 && !string.IsNullOrEmpty(contents[16]))
        {
            zhili = contents[16];
        }
        // 耐力
        if (contents.Length > 17 && !string.IsNullOrEmpty(contents[17]))
        {
            naili = contents[17];
        }
        // 闪避
        if (contents.Length > 18 && !string.IsNullOrEmpty(contents[18]))
        {
            duoshan = contents[18];
        }
        // 命中
        if (contents.Length > 19 && !string.IsNullOrEmpty(contents[19]))
        {
            mingzhong = contents[19];
        }
        // 招架
        if (contents.Length > 20 && !string.IsNullOrEmpty(contents[20]))
        {
            zhaojia = contents[20];
        }
        // 暴击
        if (contents.Length > 21 && !string.IsNullOrEmpty(contents[21]))
        {
            baoji = contents[21];
        }
        // 生命
        if (contents.Length > 22 && !string.IsNullOrEmpty(contents[22]))
        {
            shengming = contents[22];
        }
        // 法力
        if (contents.Length > 23 && !string.IsNullOrEmpty(contents[23]))
        {
            fali = contents[23];
        }
        // 防御级别
        if (contents.Length > 24 && !string.IsNullOrEmpty(contents[24]))
        {
            fangyujibie = contents[24];
        }
        // 武器伤害
        if (contents.Length > 25 && !string.IsNullOrEmpty(contents[25]))
        {
            wuqishanghai = contents[25];
        }
        // 防御附加
        if (contents.Length > 26 && !string.IsNullOrEmpty(contents[26]))
        {
            fangyufujia = contents[26];
        }
        // 压碎型打击
        if (contents.Length > 27 && !string.IsNullOrEmpty(contents[27]))
        {
            yasuixingdaji = contents[27];
        }
        // 致命一击
        if (contents.Length > 28 && !string.IsNullOrEmpty(contents[28]))
        {
            zhimingyiji = contents[28];
        }
        // 物品耐久
        if (contents.Length > 29 && !string.IsNullOrEmpty(contents[29]))
        {
            wupinnaijiu = contents[29];
        }
        // 偷取生命
        if (contents.Length > 30 && !string.IsNullOrEmpty(contents[30]))
        {
            touqushengming = contents[30];
        }
        // 偷取法力
        if (contents.Length > 31 && !string.IsNullOrEmpty(contents[31]))
        {
            touqufali = contents[31];
        }
        // 生命恢复
        if (contents.Length > 32 && !string.IsNullOrEmpty(contents[32]))
        {
            shengminghuifu = contents[32];
        }
        // 法力恢复
        if (contents.Length > 33 && !string.IsNullOrEmpty(contents[33]))
        {
            falihuifu = contents[33];
        }
        // 随机增强伤害
        if (contents.Length > 34 && !string.IsNullOrEmpty(contents[34]))
        {
            suijizengqiangshanghai = contents[34];
        }
        // 获得魔法值的几率
        if (contents.Length > 35 && !string.IsNullOrEmpty(contents[35]))
        {
            huodemofazbjilv = contents[35];
        }
        // 额外金币获得
        if (contents.Length > 36 && !string.IsNullOrEmpty(contents[36]))
        {
            ewaijinbihuode = contents[36];
        }
        // 穿甲
        if (contents.Length > 37 && !string.IsNullOrEmpty(contents[37]))
        {
            chuanjia = contents[37];
        }
        // 韧性
        if (contents.Length > 38 && !string.IsNullOrEmpty(contents[38]))
        {
            renxing = contents[38];
        }
        // 魔法攻击
        if (contents.Length > 39 && !string.IsNullOrEmpty(contents[39]))
        {
            mofagongji = contents[39];
        }
        // 魔法防御
        if (contents.Length > 40 && !string.IsNullOrEmpty(contents[40]))
        {
            mofafangyu = contents[40];
        }
        // 复活
        if (contents.Length > 41 && !string.IsNullOrEmpty(contents[41]))
        {
            relife = contents[41];
        }
        // 魔法折磨
        if (contents.Length > 42 && !string.IsNullOrEmpty(contents[42]))
        {
            remofa = contents[42];
        }
        // 眩晕
        if (contents.Length > 43 && !string.IsNullOrEmpty(contents[43]))
        {
            xuanyun = contents[43];
        }
        // 冰冻
        if (contents.Length > 44 && !string.IsNullOrEmpty(contents[44]))
        {
            bingdong = contents[44];
        }
        // 攻击速度
        if (contents.Length > 45 && !string.IsNullOrEmpty(contents[45]))
        {
            atkquick = contents[45];
        }
        // 移动速度
        if (contents.Length > 46 && !string.IsNullOrEmpty(contents[46]))
        {
            mvquick = contents[46];
        }
        // 加深减速效果、冰冻与中毒的伤害及抗性
        if (contents.Length > 47 && !string.IsNullOrEmpty(contents[47]))
        {
            // Field 47 packs up to five values separated by '*'. In order they are the
            // slow-deepening effect, frozen damage, poison damage, frozen resistance and poison
            // resistance. For example, "5**3" sets choas to "5" and poisoningdamage to "3", and
            // leaves the empty second part and the missing later parts unset.
            string[] oldInfo = contents[47].Split('*');
            for (int i = 0; i < oldInfo.Length; i++)
            {
                // Logs each sub-value as a warning, one line per part.
                Debug.LogWarning(i + "----------" + oldInfo[i]);
            }
            if (oldInfo.Length > 0 && !string.IsNullOrEmpty(oldInfo[0]))
            {
                choas = oldInfo[0];
            }
            if (oldInfo.Length > 1 && !string.IsNullOrEmpty(oldInfo[1]))
            {
                frozendamage = oldInfo[1];
            }
            if (oldInfo.Length > 2 && !string.IsNullOrEmpty(oldInfo[2]))
            {
                poisoningdamage = oldInfo[2];
            }
            if (oldInfo.Length > 3 && !string.IsNullOrEmpty(oldInfo[3]))
            {
                frozenresistance = oldInfo[3];
            }
            if (oldInfo.Length > 4 && !string.IsNullOrEmpty(oldInfo[4]))
            {
                poisoningresistance = oldInfo[4];
            }
        }

        //是否有宝石槽
        if (contents.Length > 48 && !string.IsNullOrEmpty(contents[48]))
        {
            // A slot flag here does not show a gem by itself: the matching grade must also be
            // above zero.
            isHaveBlueHold = int.Parse(contents[48]) == 1;
        }
        if (contents.Length > 49 && !string.IsNullOrEmpty(contents[49]))
        {
            isHaveRedHold = int.Parse(contents[49]) == 1;
        }
        if (contents.Length > 50 && !string.IsNullOrEmpty(contents[50]))
        {
            isHaveYellowHold = int.Parse(contents[50]) == 1;
        }
        // 该宝石槽内的宝石等级
        if (contents.Length > 51 && !string.IsNullOrEmpty(contents[51]))
        {
            // Grades of zero or below never trigger a gem lookup, even when the slot is open.
            blueGrade = int.Parse(contents[51]);
        }
        if (contents.Length > 52 && !string.IsNullOrEmpty(contents[52]))
        {
            redGrade = int.Parse(contents[52]);
        }
        if (contents.Length > 53 && !string.IsNullOrEmpty(contents[53]))
        {
            yellowGrade = int.Parse(contents[53]);
        }

        // 装备携带的套装信息
        if (contents.Length > 54 && !string.IsNullOrEmpty(contents[54]))
        {
            // Kept as raw text and resolved to suit data only when the tooltip is built.
            taozhuangID = contents[54];
        }

        // 装备附魔描述。
        if (contents.Length > 55 && !string.IsNullOrEmpty(contents[55]))
        {
            fumodesc = contents[55];
        }

        // 授权消耗
        if (contents.Length > 56 && !string.IsNullOrEmpty(contents[56]))
        {
            // Copied raw. No text built in this constructor uses it.
            authorSpend = contents[56];
        }

        // 装备的属性状态信息
        if (isAuthorState)
        {

            // sbb collects the first four core stats and sbb1 the next four. Each line is
            // "[label]value", all in one brown color.
            StringBuilder sbb = new StringBuilder();
            StringBuilder sbb1 = new StringBuilder();
            // {0} is the localized stat name and {1} is the raw value. For example, strength "10"
            // gives "[label]10" followed by a newline.
            string titleSubDesc = "<color=#322512FF>[{0}]{1}</color>\n";
            if (!string.IsNullOrEmpty(liliang))
            {
                sbb.Append(string.Format(titleSubDesc, Localization.Instance["liliang"], liliang));
            }
            if (!string.IsNullOrEmpty(minjie))
            {
                sbb.Append(string.Format(titleSubDesc, Localization.Instance["minjie"], minjie));
            }
            if (!string.IsNullOrEmpty(zhili))
            {
                sbb.Append(string.Format(titleSubDesc, Localization.Instance["zhili"], zhili));
            }
            if (!string.IsNullOrEmpty(naili))
            {
                sbb.Append(string.Format(titleSubDesc, Localization.Instance["naili"], naili));
            }

            if (!string.IsNullOrEmpty(duoshan))
            {
                sbb1.Append(string.Format(titleSubDesc, Localization.Instance["duoshan"], duoshan));
            }
            if (!string.IsNullOrEmpty(mingzhong))
            {
                sbb1.Append(string.Format(titleSubDesc, Localization.Instance["mingzhong"], mingzhong));
            }
            if (!string.IsNullOrEmpty(zhaojia))
            {
                sbb1.Append(string.Format(titleSubDesc, Localization.Instance["zhaojia"], zhaojia));
            }
            if (!string.IsNullOrEmpty(baoji))
            {
                sbb1.Append(string.Format(titleSubDesc, Localization.Instance["baoji"], baoji));
            }
            // TrimEnd removes the final newline, so the text ends on the last stat. If none of the
            // four stats is present, the result is an empty string.
            basicAttriText1 = sbb.ToString().TrimEnd('\n');
            basicAttriText2 = sbb1.ToString().TrimEnd('\n');

            // The expanded block is built in a fixed order: life and mana, then the effect flags
            // and frozen/poison values, then the remaining attributes in field order.
            StringBuilder expandStatus = new StringBuilder();

            // 扩展的属性
            // 生命
            string extraTitle = "<color=#C344D2>{0} {1} </color>\n";
            if (!string.IsNullOrEmpty(shengming))
            {
                // Life and mana are written as the localized label followed by the colored value.
                // The later entries put the value first.
                expandStatus.Append(Localization.Instance["eB1"] + string.Format("<color=#673612FF> {0}</color>\n", shengming));
            }
            // 法力
            if (!string.IsNullOrEmpty(fali))
            {
                expandStatus.Append(Localization.Instance["eB2"] + string.Format("<color=#0D50A8> {0}</color>\n", fali));
            }

            // For the five effects from stun through slow-deepening, only presence matters: the
            // localized text is appended and the stored value is not shown.
            string infoTemp = "<color=#006EFFFF>{0}</color>\n";
            if (!string.IsNullOrEmpty(xuanyun))
            {
                expandStatus.Append(string.Format(infoTemp, Localization.Instance["exBuilderxuanyun"]));
            }
            if (!string.IsNullOrEmpty(bingdong))
            {
                expandStatus.Append(string.Format(infoTemp, Localization.Instance["exBuilderbingdong"]));
            }
            if (!string.IsNullOrEmpty(atkquick))
            {
                expandStatus.Append(string.Format(infoTemp, Localization.Instance["exBuilderatkquick"]));
            }
            if (!string.IsNullOrEmpty(mvquick))
            {
                expandStatus.Append(string.Format(infoTemp, Localization.Instance["exBuildermvquick"]));
            }
            if (!string.IsNullOrEmpty(choas))
            {
                expandStatus.Append(string.Format(infoTemp, Localization.Instance["exBuilderchoas"]));
            }
            if (!string.IsNullOrEmpty(frozendamage))
            {
                // For frozen and poison damage, the stored value is inserted into the localized
                // format string before it is wrapped in the blue template.
                expandStatus.Append(string.Format(infoTemp, string.Format(Localization.Instance["exBuilderFD"], frozendamage)));
            }
            if (!string.IsNullOrEmpty(poisoningdamage))
            {
                expandStatus.Append(string.Format(infoTemp, string.Format(Localization.Instance["exBuilderPD"], poisoningdamage)));
            }
            if (!string.IsNullOrEmpty(frozenresistance))
            {
                // For the resistance lines, the raw value comes before the localized label, for
                // example "8 " followed by the frozenresistance text.
                expandStatus.Append(string.Format(infoTemp, string.Format("{0} {1}", frozenresistance, Localization.Instance["frozenresistance"])));
            }
            if (!string.IsNullOrEmpty(poisoningresistance))
            {
                expandStatus.Append(string.Format(infoTemp, string.Format("{0} {1}", poisoningresistance, Localization.Instance["poisoningresistance"])));
            }

            // 防御级别
            if (!string.IsNullOrEmpty(fangyujibie))
            {
                // From here on, each entry is "value label" in purple. For example, fangyujibie
                // "12" gives "12", a space, then the eB3 text.
                expandStatus.Append(string.Format(extraTitle, fangyujibie, Localization.Instance["eB3"]));
            }
            // 武器伤害
            if (!string.IsNullOrEmpty(wuqishanghai))
            {
                expandStatus.Append(string.Format(extraTitle, wuqishanghai, Localization.Instance["eB4"]));
            }
            // 防御附加
            if (!string.IsNullOrEmpty(fangyufujia))
            {
                expandStatus.Append(string.Format(extraTitle, fangyufujia, Localization.Instance["eB5"]));
            }
            // 压碎型打击
            if (!string.IsNullOrEmpty(yasuixingdaji))
            {
                expandStatus.Append(string.Format(extraTitle, yasuixingdaji, Localization.Instance["eB6"]));
            }
            // 致命一击
            if (!string.IsNullOrEmpty(zhimingyiji))
            {
                expandStatus.Append(string.Format(extraTitle, zhimingyiji, Localization.Instance["eB7"]));
            }
            // 物品耐久
            if (!string.IsNullOrEmpty(wupinnaijiu))
            {
                expandStatus.Append(string.Format(extraTitle, wupinnaijiu, Localization.Instance["eB8"]));
            }
            // 偷取生命值
            if (!string.IsNullOrEmpty(touqushengming))
            {
                expandStatus.Append(string.Format(extraTitle, touqushengming, Localization.Instance["eB9"]));
            }
            // 偷取法力值
            if (!string.IsNullOrEmpty(touqufali))
            {
                expandStatus.Append(string.Format(extraTitle, touqufali, Localization.Instance["eB10"]));
            }
            // 生命回复
            if (!string.IsNullOrEmpty(shengminghuifu))
            {
                expandStatus.Append(string.Format(extraTitle, shengminghuifu, Localization.Instance["eB11"]));
            }
            // 法力恢复
            if (!string.IsNullOrEmpty(falihuifu))
            {
                expandStatus.Append(string.Format(extraTitle, falihuifu, Localization.Instance["eB12"]));
            }
            // 随机增强伤害
            if (!string.IsNullOrEmpty(suijizengqiangshanghai))
            {
                expandStatus.Append(string.Format(extraTitle, suijizengqiangshanghai, Localization.Instance["eB13"]));
            }
            // 获得魔法值的几率
            if (!string.IsNullOrEmpty(huodemofazbjilv))
            {
                expandStatus.Append(string.Format(extraTitle, huodemofazbjilv, Localization.Instance["eB14"]));
            }
            // 额外金币获得
            if (!string.IsNullOrEmpty(ewaijinbihuode))
            {
                expandStatus.Append(string.Format(extraTitle, ewaijinbihuode, Localization.Instance["eB15"]));
            }
            // 穿甲
            if (!string.IsNullOrEmpty(chuanjia))
            {
                expandStatus.Append(string.Format(extraTitle, chuanjia, Localization.Instance["chuanjia"]));
            }
            // 韧性
            if (!string.IsNullOrEmpty(renxing))
            {
                expandStatus.Append(string.Format(extraTitle, renxing, Localization.Instance["renxing"]));
            }
            // 魔法攻击
            if (!string.IsNullOrEmpty(mofagongji))
            {
                expandStatus.Append(string.Format(extraTitle, mofagongji, Localization.Instance["mofagongji"]));
            }
            // 魔法防御
            if (!string.IsNullOrEmpty(mofafangyu))
            {
                expandStatus.Append(string.Format(extraTitle, mofafangyu, Localization.Instance["mofafangyu"]));
            }
            // 复活
            if (!string.IsNullOrEmpty(relife))
            {
                expandStatus.Append(string.Format(extraTitle, relife, Localization.Instance["relifeText"]));
            }
            // 魔法折磨
            if (!string.IsNullOrEmpty(remofa))
            {
                expandStatus.Append(string.Format(extraTitle, remofa, Localization.Instance["remofaText"]));
            }
            // Unlike the two basic texts, the expanded text keeps its trailing newline.
            expandAttriText = expandStatus.ToString();

            // 宝石属性
            StringBuilder baoshiDesc = new StringBuilder();
            // Gems are appended in red, yellow, blue order, which differs from the blue, red,
            // yellow order of the fields. Each gem needs both an open slot and a grade above zero
            // before DataManager is asked for its data.
            if (isHaveRedHold && redGrade > 0)
            {
                EquipGemData gem = DataManager.Instance.RetriveGemData(EquipGemData.GemColorType.RED_TYPE, redGrade);
                // Each gem line shows the localized eB16 label in brackets, followed by the gem's
                // description and attribute text, in that gem's color.
                baoshiDesc.Append(string.Format("<color=#FA4521>[{0}] {1}{2}</color>\n", Localization.Instance["eB16"], gem.gemDesc, gem.attriDesc));
            }
            if (isHaveYellowHold && yellowGrade > 0)
            {
                EquipGemData gem = DataManager.Instance.RetriveGemData(EquipGemData.GemColorType.YELLOW_TYPE, yellowGrade);
                baoshiDesc.Append(string.Format("<color=#FF4F00FF>[{0}] {1}{2}</color>\n", Localization.Instance["eB16"], gem.gemDesc, gem.attriDesc));
            }
            if (isHaveBlueHold && blueGrade > 0)
            {
                EquipGemData gem = DataManager.Instance.RetriveGemData(EquipGemData.GemColorType.BLUE_TYPE, blueGrade);
                baoshiDesc.Append(string.Format("<color=#5180EC>[{0}] {1}{2}</color>\n", Localization.Instance["eB16"], gem.gemDesc, gem.attriDesc));
            }
            // 附魔描述
            StringBuilder fumoDesc = new StringBuilder();
            if (!string.IsNullOrEmpty(fumodesc))
            {
                if (fumodesc.Equals("0"))
                {
                    // The value "0" appends this fixed literal text instead of doing a
                    // localization lookup.
                    fumoDesc.Append(string.Format("<color=#FF4F00FF>[{0}]</color>\n", "附魔描述传值为0"));
                }
                else
                {
                    // Any other value is used directly as a localization key.
                    fumoDesc.Append(string.Format("<color=#FF4F00FF>[{0}]</color>\n", Localization.Instance[fumodesc]));
                }
            }

            // 套装信息
            if (!string.IsNullOrEmpty(taozhuangID))
            {
                // The suit text goes into the same builder as the enchant text, after it. A null
                // lookup result adds nothing.
                SuitData data = DataManager.Instance.RetriveSuitData(taozhuangID);
                if (data != null)
                {
                    // Literal backslash-n sequences in the suit description are turned into real
                    // line breaks, and a leading newline separates the suit text from the enchant
                    // line.
                    fumoDesc.Append(string.Format("\n<color=#606060>{0}</color>", data.suitDesc.Replace("\\n", "\n")));
                }
            }
            // wholeDesc joins the expanded attributes, the gem lines, and the enchant plus suit
            // text, in that order. The basic stat texts stay separate and are not part of it.
            wholeDesc = string.Format("{0}{1}{2}", expandAttriText, baoshiDesc.ToString(), fumoDesc.ToString());
        }
    }
}
