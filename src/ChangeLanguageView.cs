using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The language picker: one button a language, in the order of CurrentLanguageType. A choice is
/// saved where Localization reads it ("LanguageValue") and the texts are read again from that
/// language's file, so every screen opened afterwards shows it.
/// </summary>
public class ChangeLanguageView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Communication/ChangeLanguage";

    public Text titleText;
    public Button closeButton;
    public Button[] languageButtons;
    public Text[] languageNames;
    public Image[] chooseImages;

    void Awake()
    {
        closeButton.onClick.AddListener(Close);
        for (int i = 0; i < languageButtons.Length; i++)
        {
            int language = i;
            languageButtons[i].onClick.AddListener(() => ChooseLanguage(language));
        }
    }

    /// <summary>
    /// The message's text, when it has one, is the title.
    /// </summary>
    public void Init(CommonMsg msg)
    {
        titleText.text = msg != null && !string.IsNullOrEmpty(msg.RetDesc) ? msg.RetDesc : Localization.Instance["language"];
        ShowLanguages();
    }

    /// <summary>
    /// Names the languages in the language in use and marks that one; a language whose texts the
    /// game does not hold can't be chosen.
    /// </summary>
    private void ShowLanguages()
    {
        for (int i = 0; i < languageButtons.Length; i++)
        {
            string language = ((CurrentLanguageType)i).ToString();
            languageButtons[i].interactable = Resources.Load<TextAsset>("Localization/" + language) != null;
            languageNames[i].text = Localization.Instance[language];
            chooseImages[i].enabled = i == Localization.currentLanguage;
        }
    }

    private void ChooseLanguage(int language)
    {
        SoundManager.Instance.playTouchButtonSound();
        if (language == Localization.currentLanguage)
        {
            return;
        }
        PlayerPrefs.SetInt("LanguageValue", language);
        // Emptied, the texts are read again at the next look-up, which also sets currentLanguage.
        Localization.Instance.contentKeyValueDic = null;
        titleText.text = Localization.Instance["language"];
        ShowLanguages();
    }

    private void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
}
