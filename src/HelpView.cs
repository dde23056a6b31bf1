/*
 * Shows help topics in a side list whose buttons, names, highlight images and icons are parallel
 * arrays indexed by ExplainType value. Init opens a given topic and OnClick switches topics. Both
 * fill the title, intro and detail texts from localization keys built from the enum name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 帮助信息UI界面
/// </summary>
public class HelpView : MonoBehaviour
{
    public const string PrefabPath = @"Prefabs/Package/HelpView";

    public Button close;
    public Button[] leftitemBtn;
    public Text[] Itemname;
    public Image[] itemhigeImage;
    public Image[] itemicon;

    public Image icon;
    public Text currentTitle;
    public Text introText;
    public Text detailText;
    public Text Title;

    float initY;

    void Awake()
    {
        // The detail text's starting Y position is saved so OnClick can scroll it back to the top
        // when the topic changes.
        this.initY = detailText.gameObject.GetComponent<RectTransform>().anchoredPosition.y;
        for (int i = 0; i < leftitemBtn.Length; i++)
        {
            // Button i is labelled with the localized name of ExplainType value i, so the arrays
            // must follow the enum order.
            Itemname[i].text = Localization.Instance[((ExplainType)i).ToString()];
            int clickIndex = i;
            leftitemBtn[i].onClick.AddListener(() => OnClick(clickIndex));
        }
    }
    private void OnClick(int clickIndex)
    {
        SoundManager.Instance.playTouchButtonSound();
        // Resets the detail text to its saved Y position, so a new topic starts at the top.
        this.detailText.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,initY);
        this.icon.sprite = itemicon[clickIndex].sprite;
        // The title is the item's name followed by the localized "shuoming" entry.
        this.currentTitle.text = Itemname[clickIndex].text + Localization.Instance["shuoming"];
        this.introText.text = Localization.Instance[((ExplainType)clickIndex).ToString() + "_intro"];
        // Localized text stores line breaks as a literal backslash-n, which is turned into real
        // newlines here.
        this.detailText.text = Localization.Instance[((ExplainType)clickIndex).ToString() + "_detail"].Replace("\\n","\n");
        for (int k = 0; k < itemhigeImage.Length; k++)
        {
            if (clickIndex == k)
            {
                itemhigeImage[k].enabled = true;
            }
            else
            {
                itemhigeImage[k].enabled = false;
            }
        }
    }
    /// <summary>
    /// 设置初始化帮助信息
    /// </summary>
    public void Init(ExplainType explainType)
    {
        // Clears the highlights before marking the selected topic. Unlike OnClick, Init does not
        // reset the detail scroll position.
        for (int k = 0; k < leftitemBtn.Length; k++)
        {
                itemhigeImage[k].enabled = false; 
        }
        int clickIndex=(int)explainType;
        this.icon.sprite = itemicon[clickIndex].sprite;
        this.currentTitle.text = Itemname[clickIndex].text+ Localization.Instance["shuoming"];
        this.introText.text = Localization.Instance[((ExplainType)clickIndex).ToString()+"_intro"];
        this.detailText.text = Localization.Instance[((ExplainType)clickIndex).ToString() + "_detail"].Replace("\\n", "\n");
        itemhigeImage[clickIndex].enabled = true;
    }
    void Start()
    {
        this.Title.text = Localization.Instance["aboutmrzr"];
        this.close.onClick.AddListener(Close);
    }
    public void Close()
    {
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
}
