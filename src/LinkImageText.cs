using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Chat text with links: outText holds the raw line, where an item is marked
/// &lt;a href=command&gt;name&lt;/a&gt;; GetOutputText turns it into the text shown, each link's
/// name in the colour of grade outColor, and keeps the commands. A click on the text sends its
/// link's command to onHrefClick: a chat line carries one link at most (an item put on sale or
/// shown), so the first link is the one clicked.
/// </summary>
public class LinkImageText : Text, IPointerClickHandler
{
    [Serializable]
    public class HrefClickEvent : UnityEvent<string> { }

    private static readonly Regex hrefRegex = new Regex(@"<a href=([^>]+)>(.*?)</a>", RegexOptions.Singleline);

    public string outText;
    public int outColor;
    public HrefClickEvent onHrefClick = new HrefClickEvent();

    private readonly List<string> hrefs = new List<string>();

    public string GetOutputText()
    {
        hrefs.Clear();
        if (string.IsNullOrEmpty(outText))
        {
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder();
        int last = 0;
        foreach (Match match in hrefRegex.Matches(outText))
        {
            builder.Append(outText, last, match.Index - last);
            hrefs.Add(match.Groups[1].Value);
            builder.Append(NumberStringTranslateUtil.RetriveOnSaleGoodsColor(outColor));
            builder.Append(match.Groups[2].Value);
            builder.Append("</color>");
            last = match.Index + match.Length;
        }
        builder.Append(outText, last, outText.Length - last);
        return builder.ToString();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (hrefs.Count > 0)
        {
            onHrefClick.Invoke(hrefs[0]);
        }
    }
}
