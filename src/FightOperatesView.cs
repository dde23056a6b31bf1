/*
 * Drives the fight action bar. RefreshOperates stores the server's operate list and hands entry i
 * to skill icon i. HandleEvent reacts to game events by locking or unlocking icons, starting
 * cooldowns, updating remaining counts and redrawing lan quick keys. The shield handlers set a
 * shared timer, and Update counts it down; when it crosses zero, all icons are unlocked and the
 * static reason on OperateIcon is cleared. The jump button and the cooldown code both disable
 * jumping, and Invoke of ActiveBtn re-enables it later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FightOperatesView : MVCBehavior
{

    public const string PrefabPath = "Prefabs/CityView/FightOperatesView 1";

    public OperateIcon[] skillOperateIcon;

    public OperateIcon normalOperateIcon;

    private OperateInfo[] operateInfos;

    private const float delayTime = 0.6f;

    public Button jumpBtn;

    /// <summary>
    /// Seconds until Update unlocks all icons. The shield and freeze handlers set it, and Update
    /// counts it down only while it is above zero.
    /// </summary>
    float timer;

    void Start()
    {
        jumpBtn.onClick.AddListener(JumpJump);
    }

    void JumpJump()
    {
        // Sends the jump command and plays the local jump action, then blocks the button for three
        // seconds until ActiveBtn runs.
        NetManager.Instance.SendBusinessContent("jp", true);
        UserData.Instance.myPlayer.PlayAction(ActionParamEnum.JUMP);
        jumpBtn.interactable = false;
        Invoke("ActiveBtn", 3);
    }

    void ActiveBtn()
    {
        jumpBtn.interactable = true;
    }

    /// <summary>
    /// 刷新操作条
    /// </summary>
    /// <param name="msg"></param>
    public void RefreshOperates(QueryFightOperateMsg msg)
    {
        // The list is kept for later cooldown and count lookups, which pair operateInfos[i] with
        // skillOperateIcon[i] by index.
        operateInfos = msg.operates;
        ShowNormalOperate();
        ShowSkillOperate();
    }

    /// <summary>
    /// 显示普通攻击技能
    /// </summary>
    void ShowNormalOperate()
    {
        // The normal attack icon is refreshed with a newly constructed OperateInfo, not with an
        // entry from the message.
        OperateInfo info = new OperateInfo();

        normalOperateIcon.RefreshIcon(info);
    }

    /// <summary>
    /// 刷新技能操作条
    /// </summary>
    void ShowSkillOperate()
    {
        // The loop runs over the icon count and indexes operateInfos with it, so the message must
        // hold at least as many operates as there are skill icons.
        for (int i = 0; i < skillOperateIcon.Length; i++)
        {
            skillOperateIcon[i].RefreshIcon(operateInfos[i]);
        }
    }

    //刷新兰快捷键内容
    void HandleRefreshLanQuickKey()
    {
        for (int i = 0; i < skillOperateIcon.Length; i++)
        {
            skillOperateIcon[i].RefreshLanQuickKey();
        }
    }

    /// <summary>
    /// Returns false after every event type, whether or not the type was handled.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, System.Object data)
    {
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_ONE_OPERATE_EVENT:
                // A skill-use result first unlocks every icon, then applies the cooldowns from the
                // result.
                ShieldOrOpenOperate(true);
                ShowOneSkillCD(data as RetUseSkillBuffResultMsg);
                break;
            case GameEventType.GAME_SHIELD_SKILL_OPERATE_EVENT:
                ShieldOrOpenOperate(false);
                break;
            case GameEventType.GAME_SHIELD_YAO_OPERATE_EVENT:
                YaoShieldOrOpenOperate();
                break;
            case GameEventType.GAME_REFRESH_OPERATE_ICON_NUMBER_EVENT:
                ShowBuffSurpNumber(data as RetEatBuffResultMsg);
                break;
            case GameEventType.SELF_CANT_OPERATES:
                FreezeShieldOrOpenOperate(false, data as SelfCantMoveMsg);
                break;
            case GameEventType.GAME_REFRESH_LAN_QUICKKEY_EVENT: //刷新快捷键
                HandleRefreshLanQuickKey();
                break;
            default:
                break;
        }
        return false;
    }

    void FreezeShieldOrOpenOperate(bool canuse, SelfCantMoveMsg msg)
    {
        if (msg != null && !canuse)
        {
            // The freeze duration from the message replaces the shared timer, so Update unlocks
            // the icons when that duration has passed.
            timer = msg.freezetimer;
        }

        for (int i = 0; i < skillOperateIcon.Length; i++)
        {
            skillOperateIcon[i].mCanUse = canuse;
        }
        normalOperateIcon.mCanUse = canuse;
        if (msg.opstate == OperationState.CantMoveCantOperationCantRotation)
        {
            // Any OperateIcon shows this static reason when it is tapped while locked, until
            // Update clears it at the end of the timer.
            OperateIcon.cantOperationReason = Localization.Instance["controlled"];
        }
    }

    void ShieldOrOpenOperate(bool canuse)
    {
        if (!canuse)
        {
            // Locking lasts one second; when the timer drops below zero, Update calls this method
            // again with true.
            timer = 1;
        }

        for (int i = 0; i < skillOperateIcon.Length; i++)
        {
            skillOperateIcon[i].mCanUse = canuse;
        }
        normalOperateIcon.mCanUse = canuse;
    }

    /// <summary>
    /// 关闭或者开放瑶操作条
    /// </summary>
    void YaoShieldOrOpenOperate()
    {
        // Only icons whose current info is a YAO key are locked; all other icons and the normal
        // attack stay usable. The one-second timer later unlocks them all.
        timer = 1;

        for (int i = 0; i < skillOperateIcon.Length; i++)
        {
            if (skillOperateIcon[i].oInfo.keyType == OperateInfo.QuickKeyType.YAO_KEY)
            {
                skillOperateIcon[i].mCanUse = false;
            }
            else
            {
                skillOperateIcon[i].mCanUse = true;
            }
        }

        normalOperateIcon.mCanUse = true;
    }

    void ShowOneSkillCD(RetUseSkillBuffResultMsg msg)
    {
        // The default cooldown is the player's small CD. It is replaced by the skill's own
        // smallCdTime when the skill ID resolves to skill data.
        float commonCD = UserData.Instance.smallCD;
        if (msg != null && msg.Succeed)
        {
            SkillData data = DataManager.Instance.RetriveSkillByID(msg.skillID);

            if (data != null)
            {
                commonCD = data.smallCdTime;
            }

            // Digits 1 to 4 are trimmed from both ends of both IDs so that variants match; for
            // example, keys "521" and "53" both trim to "5" and are refreshed together.
            char[] trimStr = new char[] { '1', '2', '3', '4' };
            string skillId = msg.skillID.Trim(trimStr);
            if (UserData.Instance.currentQuickKey.keyType == OperateInfo.QuickKeyType.YAO_KEY) //如果使用了瑶，那么刷新操作条上面的技能cd，主要是技能52和技能72的cd冲突
            {
                // In the YAO branch, only the matching icons receive the skill's current CD; no
                // common CD is spread to other icons or to the normal attack.
                for (int i = 0; i < Math.Min(operateInfos.Length, skillOperateIcon.Length); i++)
                {
                    if (operateInfos[i].keyID == null)
                    {
                        continue;
                    }
                    if (skillId.Equals(operateInfos[i].keyID.Trim(trimStr)))
                    {
                        skillOperateIcon[i].RefreshCD(msg.currentCD);
                    }
                }
            }
            else
            {
                // Otherwise, the matching icon gets the skill's currentCD, and every other non-YAO
                // icon gets the common CD. RefreshCD only lengthens a running cooldown.
                for (int i = 0; i < Math.Min(operateInfos.Length, skillOperateIcon.Length); i++)
                {
                    if (operateInfos[i].keyID == null)
                    {
                        continue;
                    }
                    if (skillId.Equals(operateInfos[i].keyID.Trim(trimStr)))
                    {
                        skillOperateIcon[i].RefreshCD(msg.currentCD);
                    }
                    else
                    {
                        if (skillOperateIcon[i].oInfo.keyType != OperateInfo.QuickKeyType.YAO_KEY)//瑶的cd与其他技能cd不公用
                        {
                            skillOperateIcon[i].RefreshCD(commonCD);
                        }
                    }
                }

                normalOperateIcon.RefreshCD(commonCD);
            }

            // Jumping stays disabled for the common CD in both branches of a successful use.
            jumpBtn.interactable = false;
            Invoke("ActiveBtn", commonCD);
        }
        //普攻
        else if (msg == null)
        {
            // A null message stands for a normal attack: the common CD goes to the normal attack,
            // the jump button and all non-YAO skill icons. A non-null result that did not succeed
            // changes nothing.
            normalOperateIcon.RefreshCD(commonCD);
            jumpBtn.interactable = false;
            Invoke("ActiveBtn", commonCD);
            for (int i = 0; i < Math.Min(operateInfos.Length, skillOperateIcon.Length); i++)
            {
                if (skillOperateIcon[i].oInfo.keyType != OperateInfo.QuickKeyType.YAO_KEY)
                {
                    skillOperateIcon[i].RefreshCD(commonCD);
                }
            }
        }
    }

    void ShowBuffSurpNumber(RetEatBuffResultMsg msg)
    {
        // Only a slot whose ID equals the buff's skill ID exactly gets the remaining count; no
        // digits are trimmed here.
        for (int i = 0; i < Math.Min(operateInfos.Length, skillOperateIcon.Length); i++)
        {
            if (msg.skillID.Equals(operateInfos[i].keyID))
            {
                skillOperateIcon[i].RefreshNumber(msg.surpNumber);
            }
        }
    }

    void Update()
    {
        // The timer < 0 check runs the unlock once, on the frame the timer crosses zero. After
        // that the timer stays negative until a handler sets it again.
        if (timer > 0)
        {
            timer -= Time.deltaTime;

            if (timer < 0)
            {
                ShieldOrOpenOperate(true);
                if (OperateIcon.cantOperationReason != null)
                {
                    OperateIcon.cantOperationReason = null;
                }


            }
        }
    }



}
