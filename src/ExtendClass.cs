/*
 * Extension helpers that empty a Transform of its children and strip line breaks and tabs from
 * server text.
 */
using System;
using UnityEngine;

public static class ExtendClass
{
    public static void ClearChild(this Transform tran)
    {
        for (int i = 0; i < tran.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount and the child indices
            // stay stable while looping.
            GameObject.Destroy(tran.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// 去除服务器空格
    /// </summary>
    public static string TrimServerContent(this string content)
    {
        // Tabs and line breaks are removed anywhere, but spaces only at the ends, e.g. " a\tb \n"
        // becomes " ab " and then "ab".
        content = content.Replace("\n", string.Empty);
        content = content.Replace("\r", string.Empty);
        content = content.Replace("\t", string.Empty);

        content = content.TrimEnd(' ');
        return content.TrimStart(' ');
    }
}
