/*
 * Fills a life-skill panel in two steps. InitSkillInfos rebuilds the skill list scroller and
 * requests details of its first entry. InitSkillDetailInfo then fills the name, progress, icon and
 * goods list, and highlights the list item matching the current skill.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class MadeSkillView : MonoBehaviour
{
    public Text percentText;
    public Image sliderImage;
    public UIMultiScroller optionsScroller;
    public Text optionTitleText;
    public Text descTitleText;
    public Text goodsListTitle;
    public Image optionIconImage;
    public UIMultiScroller goodsScroller;

    public void InitSkillInfos(LifeSkillGatherMadeMsg msg)
    {
        //技能
        optionsScroller.Clear();
        // Each scroller is cleared, given its count and initialised, and only then filled. An
        // empty list sends no detail request.
        optionsScroller.DataCount = msg.skillList.Count;
        optionsScroller.Init();
        optionsScroller.UpdateListItem(msg.skillList);
        if (msg.skillList.Count > 0)
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(msg.skillList[0].skillCommand);
        }
    }

    public void InitSkillDetailInfo(IntroSkillDetailMsg msg)
    {

        optionTitleText.text = msg.skillName;
        descTitleText.text = msg.skillDesc;
        // percent is a 0 to 1 fraction: 0.456 shows as "46%" and fills the bar to 45.6%.
        percentText.text = Localization.Instance["level"] + msg.currentLevel + "   " + (msg.percent * 100).ToString("#0") + "%";
        sliderImage.fillAmount = msg.percent;
        // The icon stays hidden until the asynchronous load completes, so the previous sprite is
        // not shown in the meantime.
        optionIconImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, msg.skillIcon, (UnityEngine.Object texture) =>
        {
            Texture2D t = texture as Texture2D;
            Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            optionIconImage.sprite = s;
            optionIconImage.enabled = true;
        });
        goodsScroller.Clear();
        goodsScroller.DataCount = msg.goodsList.Count;
        goodsScroller.Init();
        goodsScroller.UpdateListItem(msg.goodsList);

        // Items are matched against currentSkillID. The match is highlighted and its text goes
        // into the goods list title; every other item is unhighlighted.
        SkillIntroItem[] items = GetComponentsInChildren<SkillIntroItem>();
        for (int count = 0; count < items.Length; count++)
        {
            if (msg.currentSkillID.Equals(items[count].optionInfo.skillID))
            {
                items[count].SetHight();
                goodsListTitle.text = string.Format(Localization.Instance["lifeskilllist_title"], items[count].heightText.text);
            }
            else
            {
                items[count].HiddenHight();
            }
        }
    }
}
