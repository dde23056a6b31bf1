/*
 * Loads a key=value text table for the chosen language and serves entries through the string
 * indexer, loading lazily on first lookup. The language index is 0 for Chinese, 2 for traditional
 * Chinese and 1 for everything else; it is stored in PlayerPrefs and mirrored in the static
 * currentLanguage that DataManager reads to pick its per-language files. Init resets the choice to
 * the system language whenever the saved system language differs from the current one.
 */
using System.Collections.Generic;
using UnityEngine;

//语言.
public class Localization
{
    public const string LANGUAGE_ENGLISH = "EN";
    public const string LANGUAGE_CHINESE = "CN";
    public const string LANGUAGE_HONGKANG = "CF";
    public const string LANGUAGE_JAPANESE = "JP";
    public const string LANGUAGE_FRENCH = "FR";
    public const string LANGUAGE_GERMAN = "GE";
    public const string LANGUAGE_ITALY = "IT";
    public const string LANGUAGE_KOREA = "KR";
    public const string LANGUAGE_RUSSIA = "RU";
    public const string LANGUAGE_SPANISH = "SP";
    private static Localization instance = null;
    public static Localization Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Localization();
            }
            return instance;
        }
    }
    public bool isChange = false;
    private SystemLanguage language = SystemLanguage.English;
    private string lastlanguage;//用来保存上一次的语言.

    public Dictionary<string, string> contentKeyValueDic;
    private char[] splitchars = new char[] { ' ', '=', ' ' };
    /// <summary>
    /// A saved value of 0 is treated as unset and replaced by the system language. This runs at
    /// type initialization, before Init may overwrite it.
    /// </summary>
    public static int currentLanguage = PlayerPrefs.GetInt("currentLanguage") == 0 ? GetLanguageAB(Application.systemLanguage): PlayerPrefs.GetInt("currentLanguage");

    public string filename = string.Empty;

    /// <summary>
    /// For example, SystemLanguage.ChineseTraditional returns 2, and SystemLanguage.English or any
    /// other language returns 1.
    /// </summary>
    public static int GetLanguageAB(SystemLanguage language) {
        if (language == SystemLanguage.Chinese)
        {
            return 0;
        }
        else if (language == SystemLanguage.ChineseSimplified)
        {//简体
            return 0;
        }
        else if (language == SystemLanguage.ChineseTraditional)
        {//繁体
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// Missing keys return the key itself wrapped in red asterisks instead of throwing, so
    /// untranslated text shows up visibly on screen.
    /// </summary>
    public string this[string key]
    {
        get
        {
            if (contentKeyValueDic == null)
            {
                Init();
            }

            return contentKeyValueDic.ContainsKey(key) ? contentKeyValueDic[key] : string.Format("<color=red>***{0}***</color>", key);
        }
    }

    /// <summary>
    /// Turns the stored index into the CurrentLanguageType enum name, which becomes the file name
    /// under Resources/Localization.
    /// </summary>
    private string CheckLanguage(int i) {
        return ((CurrentLanguageType)i).ToString();
    }
    private void Init() {
        contentKeyValueDic = new Dictionary<string, string>();

        language = Application.systemLanguage;
        lastlanguage = PlayerPrefs.GetString("language");
        // Runs on first launch or after the device language changes. It overwrites LanguageValue
        // with the system default, which takes precedence over any earlier choice.
        if (string.IsNullOrEmpty(lastlanguage) || lastlanguage != language.ToString())
        {//第一次用或者是换了语言.
            lastlanguage = Application.systemLanguage.ToString();
            PlayerPrefs.SetString("language", lastlanguage);
            PlayerPrefs.SetInt("LanguageValue", GetLanguageAB(Application.systemLanguage));
        }

        filename = CheckLanguage(PlayerPrefs.GetInt("LanguageValue"));
        PlayerPrefs.SetInt("currentLanguage", PlayerPrefs.GetInt("LanguageValue"));
        currentLanguage = PlayerPrefs.GetInt("currentLanguage");

        string text = ReadFileUtil.ReadResourcesContent(string.Format("Localization/{0}", filename));

        if (!string.IsNullOrEmpty(text))
        {
            // Splits on '\n' only, so with CRLF files each value keeps a trailing '\r'.
            string[] lines = text.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                string s = lines[i];

                if (!string.IsNullOrEmpty(s))
                {
                    // Splits at the first '=', so values may contain further '=' characters. A
                    // line with no '=' gives -1 and Substring throws, which the catch logs with
                    // the line index.
                    int index = s.IndexOf('=');
                    try
                    {
                        string _key = s.Substring(0, index);
                        if (contentKeyValueDic.ContainsKey(_key))
                        {
                            // On a repeated key it logs the key, then Add throws and the catch
                            // logs the line too. The first value is kept.
                            Debug.LogError(_key);
                        }
                        string _value = s.Substring(index + 1, s.Length - index - 1);
                        string[] tempschar = s.Split(splitchars);
                        contentKeyValueDic.Add(_key, _value);
                    }
                    catch
                    {
                        Debug.LogError(i + "----" + lines[i]);
                    }
                }
            }
        }
    }
}
