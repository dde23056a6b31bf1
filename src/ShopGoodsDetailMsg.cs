/*
 * Builds a shop item detail message from a reply that has already been split on pipes. Field 1 is
 * the success flag and field 2 a localization key for the description. Field 3 is a
 * tilde-separated item record and field 4 a caret-separated list of commands. Each field is read
 * only when it is present and non-empty, so a short reply leaves properties null or zero. Item
 * codes and keys pass through Localization and NumberStringTranslateUtil to become display text
 * and icon paths.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 商店道具详情消息
/// </summary>
public class ShopGoodsDetailMsg : IMsg
{
    /// <summary>
    /// The type is fixed here, and the constructor never reads field 0 of the reply.
    /// </summary>
    public NetMessageType MsgID
    {
        get { return NetMessageType.LOOK_SHOP_PROP_DETAIL_ID; }
    }

    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed { get; set; }

    /// <summary>
    /// 返回描述
    /// </summary>
    public string RetDesc { get; set; }

    /// <summary>
    /// 道具ID
    /// </summary>
    public string ID { get; private set; }

    /// <summary>
    /// 装备品质
    /// </summary>
    public int grade { get; private set; }

    /// <summary>
    /// 装备品质图标
    /// </summary>
    public string gradeIcon {
        get; private set;
    }

    /// <summary>
    /// 图标路径
    /// </summary>
    public string iconPath { get; private set; }

    /// <summary>
    /// 价格
    /// </summary>
    public string price { get; private set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string name { get; private set; }

    /// <summary>
    /// 道具描述
    /// </summary>
    public string goodsDesc { get; private set; }

    /// <summary>
    /// 拥有个数
    /// </summary>
    public string count { get; private set; }

    /// <summary>
    /// 类型
    /// </summary>
    public string propType { get; private set; }

    /// <summary>
    /// 限购次数
    /// </summary>
    public string levelLimit { get; set; }

    /// <summary>
    /// 限购次数刷新时间
    /// </summary>
    public string resetTime { get; private set; }

    /// <summary>
    /// 道具各属性对应的命令
    /// </summary>
    public List<CommandInfo> cmdList { get; private set; }

    /// <summary>
    /// 详细自己拼接的参数显示
    /// </summary>
    public string contentStr { get; private set; }

    #region 构造模块
    /// <summary>
    /// 构造方法，处理商店道具详情消息
    /// </summary>
    /// <param name="cts"></param>
    public ShopGoodsDetailMsg(string[] cts)
    {
        //1|0|42|1001~32~sh_023_baiyinzhuifu~5888~道具_白银坠饰~stgb_23_baiyin~2001~20565~0~4387156703115492590~101^123^199~2003^4^100|new|
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero number counts as success, so "1" and "2" both give true and only "0"
            // gives false; text that is not a number makes int.Parse throw.
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Field 2 is always used as a localization key, so the description is whatever
            // Localization maps it to.
            RetDesc = Localization.Instance[cts[2]];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] contents = cts[3].Split('~');
            if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
            {
                ID = contents[0];
            }
            if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
            {
                grade = int.Parse(contents[1]);
            }
            // This runs even when the grade part was absent; grade is then 0 and the icon is
            // whatever the utility returns for 0.
            gradeIcon = NumberStringTranslateUtil.RetriveGradeIcon(grade);
            if (contents.Length > 2 && !string.IsNullOrEmpty(contents[2]))
            {
                // Icon names ending in "_jz" all share the ICON/fumo image, while other names keep
                // their own; for example "sh_023_baiyinzhuifu" gives "ICON/sh_023_baiyinzhuifu".
                if (contents[2].EndsWith("_jz"))
                {
                    //如果是装备就显示装备的图标
                    iconPath = string.Format("ICON/{0}", "fumo");
                }
                else
                {
                    iconPath = string.Format("ICON/{0}", contents[2]);
                }
            }
            if (contents.Length > 3 && !string.IsNullOrEmpty(contents[3]))
            {
                price = contents[3];
            }
            if (contents.Length > 4)
            {
                name = Localization.Instance[contents[2]];
            }
            if (contents.Length > 5 && !string.IsNullOrEmpty(contents[5]))
            {
                // A "_jz_" segment in the description key is rewritten before lookup, so "x_jz_1"
                // is looked up as "x_p1".
                if (contents[5].Contains("_jz_"))
                {
                    contents[5] = contents[5].Replace("_jz_", "_p");
                }
                // The localized text holds a literal backslash followed by n, and this turns that
                // pair into a real line break.
                goodsDesc = Localization.Instance[contents[5]].Replace("\\n", "\n");
            }
            if (contents.Length > 6 && !string.IsNullOrEmpty(contents[6]))
            {
                count = contents[6];
            }
            if (contents.Length > 7 && !string.IsNullOrEmpty(contents[7]))
            {
                // The type arrives as an integer code and is stored as the text the utility
                // returns for it; a non-numeric code throws.
                propType = NumberStringTranslateUtil.RetrivePropType(int.Parse(contents[7]));
            }
            if (contents.Length > 8 && !string.IsNullOrEmpty(contents[8]))
            {
                levelLimit = contents[8];
            }
            if (contents.Length > 9 && !string.IsNullOrEmpty(contents[9]))
            {
                resetTime = contents[9];
            }
        }
        // The list is created before field 4 is checked, so callers get an empty list rather than
        // null when no commands arrive.
        cmdList = new List<CommandInfo>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Each non-empty caret entry becomes one CommandInfo split on tildes. Empty entries,
            // such as the one after a trailing caret, are skipped.
            string[] propertyCts = cts[4].Split('^');
            for (int i = 0; i < propertyCts.Length; i++)
            {
                if (!string.IsNullOrEmpty(propertyCts[i]))
                {
                    cmdList.Add(new CommandInfo(propertyCts[i], '~'));
                }
            }
        }
        StringBuilder sb = new StringBuilder();
        if (!string.IsNullOrEmpty(goodsDesc))
        {
            sb.Append(goodsDesc);
            sb.Append("\n");
        }
    }
    #endregion
}
