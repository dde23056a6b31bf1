using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class ChatInputDialg : MonoBehaviour
{

    public const string PrefabPath = "Prefabs/NpcTalk/ChatInputDialg";

    public InputField inpuText;
    public Button sureButton;
    public Text sureBtnText;
    public Text placeholder;

    void Start()
    {
        sureButton.onClick.AddListener(SureButton);
        sureBtnText.text = Localization.Instance["Makesure"];
        placeholder.text = Localization.Instance["placeholder"];
    }

    void SureButton()
    {
        if (!string.IsNullOrEmpty(inpuText.text))
        {
            // Removes every character inside the listed ranges, and characters outside them stay.
            // Input made only of such characters ends up empty, so nothing is sent, but the
            // cleared text is still written back to the field.
            string trans = Regex.Replace(inpuText.text, @"[\u0000-\u0019\u0022-\u002B\u002D\u002F\u003A-\u0040\u005B-\u0060\u007B-\u00FF\u2000-\u2BFF\u2E00-\u3001\u3003-\u303F\uE000-\uFF00\uFF02-\uFF0B\uFF0D-\uFF1E\uFF20-\uFFFF]", string.Empty);
            inpuText.text = trans;
            if (!string.IsNullOrEmpty(trans))
            {
                ProxyManager.Instance.RetrieveProxy<FightProxy>().RequestChat(trans);
            }
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["floatText14"]);
        }
    }

    public static string String2Unicode(string source)
    {
        //将字符串转换为字符数组
        byte[] charArr = Encoding.Unicode.GetBytes(source);

        //用于存储转换后的中文字符(\u0e1e\u0e36 )
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < charArr.Length; i += 2)
        {
            sb.AppendFormat("\\u{0:x2}{1:x2}", charArr[i + 1], charArr[i]);
        }

        string result = sb.ToString();

        Debug.LogWarning(source+" "+result);
        return result;
    }
}
