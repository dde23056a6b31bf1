/*
 * Skill-learning panel. Awake shows the hero's job icon, origin description and job from UserData.
 * Init fills a UIMultiScroller with the skill list and keeps the message. RefreshSkillList edits
 * that kept message and rebuilds the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowLearnSkillView : MonoBehaviour
{

    public const string PrefabPath = "Prefabs/Package/ShowLearnSkillView";
    public Image iconImage;
    public Text raceDescText;
    public Text jobText;
    public UIMultiScroller multiScroller;   

    SkillShowLearnMsg skillShowMsg;

    void Awake()
    {
        iconImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, UserData.Instance.HeroJobIcon, delegate (Object image) 
        {
            Texture2D tex = image as Texture2D;
            Sprite icon = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = icon;
            iconImage.enabled = true;
        });       
        PlayerHeroInfo playerHeroInfo = UserData.Instance.playerHeroInfo;
        raceDescText.text = playerHeroInfo.OriginDesc;
        jobText.text = playerHeroInfo.Job;
    }

    public void Init(SkillShowLearnMsg msg)
    {
        // Clears the old items and sets DataCount before Init and UpdateListItem, so the scroller
        // is rebuilt for the new count.
        multiScroller.Clear();
        multiScroller.DataCount = msg.skillList.Count;
        multiScroller.Init();
        multiScroller.UpdateListItem(msg.skillList);
        skillShowMsg = msg;
    }

    //客户端学习技能成功后刷新界面
    public void RefreshSkillList(LearnSkillMsg msg)
    {

        // Requires an earlier Init. The first skill with the learned ID has learnCommand set to
        // null and is written back, and the list is rebuilt even when no ID matches.
        for (int i = 0; i < skillShowMsg.skillList.Count; i++)
        {
            if (skillShowMsg.skillList[i].skillID.Equals(msg.skillID))
            {
                ShowSkillInfo info = skillShowMsg.skillList[i];
                info.learnCommand = null;
                skillShowMsg.skillList[i] = info;
                break;
            }
        }
        Init(skillShowMsg);
    }
}
