/*
 * Window for one crafting trade. Init stores the ForgeMsg, sets the title and background by trade,
 * fills money, level and the skill list, then requests the first skill's detail. Detail replies
 * arrive through HandleEvent and go to the detail panel; learn and make replies also change skill
 * states in the stored list and rebuild the scroller from it. Init must run before any detail
 * event, since those replies read mForgeMsg.
 */
using UnityEngine.UI;
using UnityEngine;

public class ForgeView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/ForgeView";

    public Button closeButton;
    public Text titleText;
    public UIMultiScroller skillMultiScroller;
    public ForgeSkillDetailView skillDetailView;
    ForgeMsg mForgeMsg;

    public Text moneyText;
    public Button updateButton;

    public Text levelText;

    public Text UpdateTxt;
    public Text curTxt;

    //pengren, duanzao, fumo, zhiyao
    public Image[] bgImage = new Image[4];

    /// <summary>
    /// Returns true only for the skill detail event; all other events are reported as unhandled.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool isDeal = false;
        switch (eventtype)
        {
            case GameEventType.GAME_SHOW_FORGE_SKILL_DETAIL_EVENT:
                HandleRefreshSkillDetail(data as ForgeSkillDetailMsg);
                isDeal = true;
                break;
        }
        return isDeal;
    }

    private void HandleRefreshSkillDetail(ForgeSkillDetailMsg detailMsg)
    {
        skillDetailView.Init(detailMsg);
        // A learn reply sets state 3 on every list entry whose skill name matches the reply.
        if (detailMsg.MsgID == NetMessageType.RET_LIFE_LEARN_SKILL_ID)
        {
            for (int i = 0; i < mForgeMsg.forgeSkillList.Count; i++)
            {
                if (detailMsg.skillName == mForgeMsg.forgeSkillList[i].skillName)
                {
                    mForgeMsg.forgeSkillList[i].skillState = 3;
                }
            }
            // The rebuild runs Clear, DataCount, Init and UpdateListItem in that order, the same
            // sequence Init uses, so the rows show the changed states.
            skillMultiScroller.Clear();
            skillMultiScroller.DataCount = mForgeMsg.forgeSkillList.Count;
            skillMultiScroller.Init();
            skillMultiScroller.UpdateListItem<ForgeSkill>(mForgeMsg.forgeSkillList);
        }

        if (detailMsg.MsgID == NetMessageType.RET_LIFE_MAKE_GOODS_ID)
        {
            // Both levels go through int.Parse, so non-numeric text throws. Each entry not in
            // state 3 whose needed level is at or below the new level becomes state 1; for
            // example, level 5 moves a state-2 skill needing "3" to state 1 but leaves one needing
            // "7" as it is.
            mForgeMsg.playerLevel = int.Parse(detailMsg.playerLevel);
            for (int i = 0; i < mForgeMsg.forgeSkillList.Count; i++)
            {
                if(mForgeMsg.playerLevel >= int.Parse(mForgeMsg.forgeSkillList[i].skillNeedLevel) && mForgeMsg.forgeSkillList[i].skillState != 3)
                {
                    mForgeMsg.forgeSkillList[i].skillState = 1;
                }
            }
            skillMultiScroller.Clear();
            skillMultiScroller.DataCount = mForgeMsg.forgeSkillList.Count;
            skillMultiScroller.Init();
            skillMultiScroller.UpdateListItem<ForgeSkill>(mForgeMsg.forgeSkillList);
        }
    }

    private void Start()
    {
        closeButton.onClick.AddListener(Close);
        updateButton.onClick.AddListener(UpdateLevel);

        curTxt.text = Localization.Instance["curTxt"];
        UpdateTxt.text = Localization.Instance["UpdateTxt"];
    }

    void UpdateLevel()
    {
		// Sends the raw level-up line, made of the message's leveCmd with 2 as its last argument,
		// straight through NetManager instead of the proxy.
		NetManager.Instance.SendBusinessContent ("uvs " + mForgeMsg.leveCmd + " 2",true);
		Debug.Log ("uvs " + mForgeMsg.leveCmd + " 1");

    }

    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    public void Init(ForgeMsg msg)
    {
        mForgeMsg = msg;
        FunctionTitleType(msg);

        moneyText.text = mForgeMsg.moneyText;
        levelText.text = mForgeMsg.playerLevel.ToString();
        skillMultiScroller.Clear();
        skillMultiScroller.DataCount = mForgeMsg.forgeSkillList.Count;
        skillMultiScroller.Init();
        skillMultiScroller.UpdateListItem<ForgeSkill>(mForgeMsg.forgeSkillList);

        // An empty list sends no request, so the detail panel keeps what it showed before.
        if (mForgeMsg.forgeSkillList.Count > 0)
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(mForgeMsg.forgeSkillList[0].lookCommand.Command);
        }
    }
	protected void FunctionTitleType(ForgeMsg msg)
    {
        // Values 1 to 4 pick a title key and show only the background at index value minus one, so
        // bgImage needs four entries. Any other value changes neither the title nor the
        // backgrounds.
        switch(msg.functionTitle)
        {
            case 1:
                titleText.text = Localization.Instance["pengren"];
                    for (int i = 0; i < bgImage.Length; i++)
                    {
                        bgImage[i].enabled = false;
                    }
                bgImage[0].enabled = true;
                break;
            case 2:
                titleText.text = Localization.Instance["duanzao"];
                for (int i = 0; i < bgImage.Length; i++)
                {
                    bgImage[i].enabled = false;
                }
                bgImage[1].enabled = true;
                break;
            case 3:
                titleText.text = Localization.Instance["fumo"];
                for (int i = 0; i < bgImage.Length; i++)
                {
                    bgImage[i].enabled = false;
                }
                bgImage[2].enabled = true;
                break;
            case 4:
                titleText.text = Localization.Instance["zhiyao"];
                for (int i = 0; i < bgImage.Length; i++)
                {
                    bgImage[i].enabled = false;
                }
                bgImage[3].enabled = true;
                break;
        }
    }
}
