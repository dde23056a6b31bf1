/*
 * Dialog for binding a quick-key slot to an item or a skill. CurrentIndex records the slot and
 * picks a tab, which sends a proxy query; the result arrives in InitOptionsInfo, which fills the
 * scroller and preselects an option. The confirm button sends the choice, raises a refresh event
 * and returns the dialog to ModelManager's pool. OnEnable clears state so a pooled dialog starts
 * blank.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SetQuickKeyView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Package/SetQuickKeyView";

    public Text quickTitleText;
    public Text quickDescText;
    public Button chooseYaoButton;
    public Image yaoImage;
    public Button chooseSkillButton;
    public Image skillImage;
    public UIMultiScroller optionsScroller;
    public Text optionTitleText;
    public Text descTitleText;
    public Button sureButton;

    public Text selectMedicine;
    public Text selectSkill;
    public Text makeSure;
    public GameObject goodsDesc;
    
    /// <summary>
    /// Set only by CurrentIndex; SureAction parses its Index as an int.
    /// </summary>
    public OperateInfo currentPos
    { 
        get;
        private set;
    }

    private QuickKeyInfo currentKeyInfo;
    /// <summary>
    /// Starts as a blank option on each enable; SureAction proceeds only when its optionID is
    /// non-empty.
    /// </summary>
    private QuickOptionInfo quickOptionInfo;

    void Awake()
    {
        chooseYaoButton.onClick.AddListener(ChooseYao);
        chooseSkillButton.onClick.AddListener(ChooseSkill);
        closeBtn.onClick.AddListener(CloseView);
        sureButton.onClick.AddListener(SureAction);

        selectMedicine.text = Localization.Instance["selectMedicine"];
        selectSkill.text = Localization.Instance["selectSkill"];
        makeSure.text = Localization.Instance["Makesure"];
    }

    public Button closeBtn;

    private void ChooseYao()
    {
        // The disabled button marks the active tab, so clicking it again does nothing until the
        // other tab is chosen.
        chooseYaoButton.enabled = false;
        chooseSkillButton.enabled = true;
        skillImage.enabled = false;
        yaoImage.enabled = true;
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().QueryYaoOpertionsInfo();
    }

    private void ChooseSkill()
    {
        chooseYaoButton.enabled = true;
        chooseSkillButton.enabled = false;
        yaoImage.enabled = false;
        skillImage.enabled = true;
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().QuerySkillOpertionsInfo();
    }

    private void CloseView()
    {
        // Pooled through ModelManager, not UIManager.
        ModelManager.Instance.Enqueue(SetQuickKeyView.PrefabPath, gameObject);
    }

    private void SureAction()
    {
        // With no option chosen, a float tip shows and the dialog stays open.
        if (!string.IsNullOrEmpty(quickOptionInfo.optionID))
        {
            SoundManager.Instance.playTouchButtonSound();
            // Saves the choice, sends a command, raises the refresh event, then pools the dialog.
            ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().SureChooseOption(int.Parse(currentPos.Index), quickOptionInfo.optionID, quickOptionInfo.type);
            NetManager.Instance.SendBusinessContent("fm", true);
            EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_LAN_QUICKKEY_EVENT, null);
            ModelManager.Instance.Enqueue(SetQuickKeyView.PrefabPath, gameObject);
        }
        else 
        {
            ViewUtil.ShowFloatTip(Localization.Instance["floatText18"]);
        }
    }

    public void InitOptionsInfo(QuickOptionsMsg msg)
    {
        // Cleared before DataCount and Init so the item list is rebuilt for the new options.
        optionsScroller.Clear();
        optionsScroller.DataCount = msg.options.Count;
        optionsScroller.Init ();
        optionsScroller.UpdateListItem(msg.options);
        // Runs after the list is built because GetItemBykeyID looks up the created item
        // components.
        quickOptionInfo = GetItemBykeyID(msg);
        goodsDesc.SetActive(true);
        optionTitleText.text = quickOptionInfo.name;
        // The description is indented with two ideographic spaces.
        descTitleText.text = "　　" + quickOptionInfo.desc;
    }

    /// <summary>
    /// Preselects the option already bound to the slot; if none matches, the first option is
    /// highlighted and returned, and an empty list yields a blank option.
    /// </summary>
    private QuickOptionInfo GetItemBykeyID(QuickOptionsMsg msg)
    {
        // -1 means no match: if keyID matches options[2], that entry is returned; with three
        // options and no match, the first item is highlighted and options[0] returned.
        int currentIndex = -1;
        for (int i = 0; i < msg.options.Count; ++i)
        {
            if (msg.options[i].optionID == currentPos.keyID)
            {
                currentIndex = i;
                break;
            }
        }

        if (currentIndex == -1)
        {
            if (msg.options.Count == 0)
            {
                return new QuickOptionInfo();
            }
            // Assumes the scroller created at least one OptionGoodsItem child.
            var items = GetComponentsInChildren<OptionGoodsItem>();
            items[0].ShowHight();
            items[0].showHight = true;
            return msg.options[0];
        }

        return msg.options[currentIndex];
    }
    public void CurrentIndex(OperateInfo operateInfo)
    {
        // The slot's key type picks the tab, and each tab method sends its own options query.
        currentPos = operateInfo;
        if (currentPos.keyType == OperateInfo.QuickKeyType.SKILL_KEY)
        { 
            ChooseSkill();
        }
        else
        {    
            ChooseYao();
        }
    }

    /// <summary>
    /// Records the picked option, clears every item highlight and shows its name and description.
    /// </summary>
    private void ShowChoosedOption(QuickOptionInfo data)
    {
        goodsDesc.SetActive(true);
        quickOptionInfo = data;
        var items = GetComponentsInChildren<OptionGoodsItem>();
        for (int i = 0; i < items.Length; i++)
        {
            items[i].HiddenHight();
        }
        optionTitleText.text = quickOptionInfo.name;
        descTitleText.text = "　　" + quickOptionInfo.desc;
    }

#region 道具显示文字
    void OnEnable()
    {
        // Resets buttons, highlights, texts and selection for a dialog reused from the pool.
        chooseYaoButton.enabled = true;
        chooseSkillButton.enabled = true;
        optionsScroller.Clear();
        optionTitleText.text = string.Empty;
        descTitleText.text = string.Empty;
        yaoImage.enabled = false;
        skillImage.enabled = false;
        quickOptionInfo = new QuickOptionInfo();
    }

    /// <summary>
    /// Shows the description panel when the flag is true, hides it otherwise.
    /// </summary>
    public void ReceiveMessage1(bool isClick)
    {
        if (isClick)
        {
            goodsDesc.SetActive(true);
        }
        else
        {
            goodsDesc.SetActive(false);
        }
    }
#endregion
}
