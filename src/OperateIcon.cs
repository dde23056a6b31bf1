/*
 * Drives one button on the fight operation bar: it shows a key's icon, drains a cooldown overlay
 * and turns taps into fight requests or game events. RefreshIcon installs an OperateInfo and
 * restarts its cooldown, and FixedUpdate counts that cooldown down while also watching for a long
 * press. A tap acts only once the timer has run out and canuse is set. Yao keys send two commands
 * straight to FightProxy, while other keys either send a buff command or raise an event carrying
 * their skill data. RefreshQuickKey greys out and disables the button while the skill costs at
 * least the player's current lan.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperateIcon : MonoBehaviour
{
    
    public Image skillImage;

    public Image cdImage;

    public OperateInfo oInfo { get; private set; }

    private float timer;

    private float maxCD;

    private FightProxy fProxy;

    public Text numberText;

    private float countTouchTime;

    public Button touchButton;

    private Material GreyMaterial;

    /// <summary>
    /// Static, so one reason is shared by every icon; a tap on an icon whose canuse is false shows
    /// it as a floating tip.
    /// </summary>
    static public string cantOperationReason = null;

    public Image numBgImage;

    private bool canuse = true;

    public bool mCanUse
    {
        get { return canuse; }
        set { this.canuse = value; }
    }

    /// <summary>
    /// Cleared by a long press so that the click raised on release does nothing; each new press
    /// sets it again.
    /// </summary>
    private bool isOnClick = true;

    private FightProxy mFightProxy
    {
        get
        {
            if (fProxy == null)
            {
                fProxy = ProxyManager.Instance.RetrieveProxy<FightProxy>();
            }
            return fProxy;
        }
    }

    private bool isDown;
    private float lastIsDownTime;
    private float delay = 0.4f;

    void Awake()
    {
        skillImage.fillAmount = 0;
        // Each icon instantiates its own copy of the Grey material, which RefreshQuickKey puts on
        // skillImage when the skill cannot be paid for.
        GreyMaterial = Object.Instantiate<Material>(Resources.Load<Material>("Materials/Grey"));
        // TouchExit is the starting click handler; RefreshQuickKey later swaps it with TouchExit2,
        // which only logs.
        EventTriggerListener.Get(touchButton.gameObject).onClick = TouchExit;
        EventTriggerListener.Get(touchButton.gameObject).onDown = TouchStart;
        EventTriggerListener.Get(touchButton.gameObject).onUp = OnPointUp;
        EventTriggerListener.Get(touchButton.gameObject).onExit = OnPointExit;
    }


    public void RefreshIcon(OperateInfo info)
    {
        if (info == null)
        {
            // With no info the overlay stays full and maxCD is 0, so FixedUpdate never counts down
            // and TouchExit's timer check never passes; the previous oInfo is kept.
            cdImage.fillAmount = 1;
            timer = int.MaxValue;
            maxCD = 0;
            return;
        }

        // The icon is loaded again only when there was no previous info or the path changed; the
        // load is asynchronous, so the sprite may appear after this method returns.
        if (oInfo == null || string.IsNullOrEmpty(oInfo.IconPath) || !oInfo.IconPath.Equals(info.IconPath))
        {
            ResourceUtil.AsynLoadObject(this, info.IconPath, delegate (UnityEngine.Object icon)
            {
                Texture2D iconT = icon as Texture2D;
                Sprite thisSprite = Sprite.Create(iconT, new Rect(0, 0, iconT.width, iconT.height), new Vector2(0.5f, 0.5f));
                skillImage.sprite = thisSprite;
                skillImage.enabled = true;
            });
        }

        // Both values start equal, so the overlay starts full; a CDTime of 0 makes the key usable
        // at once.
        timer = maxCD = info.CDTime;

        numberText.enabled = info.keyType == OperateInfo.QuickKeyType.YAO_KEY;
        if (numberText.enabled)
        {
            numBgImage.enabled = true;
        }
        else
        {
            numBgImage.enabled = false;
        }
        numberText.text = info.Number.ToString();
        oInfo = info;
        RefreshQuickKey();
    }

    public void RefreshCD(float cd)
    {
        // Only ever lengthens the cooldown: with timer 1.5, a cd of 3 restarts it at 3 with a full
        // overlay, while a cd of 1 is ignored.
        if (cd > timer)
        {
            timer = maxCD = cd;
        }
    }

    //刷新兰快捷键
    public void RefreshLanQuickKey()
    {
        RefreshQuickKey();


    }


    private void RefreshQuickKey()
    {

        // Relies on oInfo having been set by RefreshIcon.
        if (oInfo.keyID != null)
        {
            SkillData test = DataManager.Instance.RetriveSkillByID(oInfo.keyID);
            if (test != null)
            {
                // The check is inclusive: a cost of 20 with 20 lan left already greys the button.
                if (test.skillConsumeLan >= UserData.Instance.CurrentLan)//兰变红
                {
                    if (touchButton != null)
                    {
                        touchButton.interactable = false;
                        skillImage.material = GreyMaterial;
                        EventTriggerListener.Get(touchButton.gameObject).onClick = TouchExit2;
                    }

                }
                else
                {
                    touchButton.interactable = true;
                    skillImage.material = null;
                    EventTriggerListener.Get(touchButton.gameObject).onClick = TouchExit;
                }
            }
            else
            {
                skillImage.material = null;
            }
        }

    }

    void TouchExit2(GameObject ob)
    {
        Debug.Log("TouchExit2");
    }


    public void RefreshNumber(int count)
    {
        numberText.text = count.ToString();
    }


    void ActiveInvite()
    {
        touchButton.interactable = true;
    }

    /// <summary>
    /// 点击操作条按钮
    /// </summary>
    /// <param name="ob"></param>
    void TouchExit(GameObject ob)
    {
        if (!isOnClick)
        {
            return;
        }

        if (!canuse && cantOperationReason != null)
        {
            ViewUtil.ShowFloatTip(cantOperationReason);
        }

        // A tap acts only when the cooldown has elapsed, the key is usable and it has a command to
        // send.
        if (timer <= 0 && canuse && !string.IsNullOrEmpty(oInfo.operateCommand))
        {
            HandleTouchOperateSkillEvent();
        }
    }

    /// <summary>
    /// 操作条点击事件
    /// </summary>
    void HandleTouchOperateSkillEvent()
    {
        if (oInfo.keyType == OperateInfo.QuickKeyType.YAO_KEY)
        {
            HandleYaoTouchOperateSkillEvent(oInfo);
        }
        else
        {
            HandleNotTaoTouchOperateSkillEvent();
        }
    }

    /// <summary>
    /// 非瑶技能操作触摸事件
    /// </summary>
    void HandleNotTaoTouchOperateSkillEvent()
    {
        SkillData skillData = null;
        if (oInfo.keyType == OperateInfo.QuickKeyType.NORMAL_KEY)
        {
            skillData = UserData.Instance.skillData;
        }
        else if (oInfo.keyType == OperateInfo.QuickKeyType.SKILL_KEY)
        {
            skillData = DataManager.Instance.RetriveSkillByID(oInfo.keyID);
        }

        // skillData stays null for key types other than NORMAL_KEY and SKILL_KEY, and for a skill
        // that the table does not hold; such a tap is ignored.
        if (skillData == null)
        {
            return;
        }
        // Buff skills target the player's own transform and send the command with the user id;
        // other skills pass skill data and info on through an event.
        if (skillData.isBuffSkill)
        {
            UserData.Instance.myPlayer.mAttackTarget = UserData.Instance.myPlayer.transform;  //屏蔽buff技能打怪

            mFightProxy.RequestInfo(string.Format("{0} {1}", oInfo.operateCommand, UserData.Instance.UserUniqueID));
            UserData.Instance.currentQuickKey = oInfo;
            EventCenter.HandleGameEvent(GameEventType.GAME_SHIELD_SKILL_OPERATE_EVENT, null);
        }
        else
        {
            EventCenter.HandleGameEvent(GameEventType.GAME_TOUCH_OPERATE_BUTTON_EVENT, new SkillDataAndOperateInfo(skillData, oInfo));
        }
    }

    /// <summary>
    /// 瑶技能的触发事件
    /// </summary>
    /// <param name="info"></param>
    void HandleYaoTouchOperateSkillEvent(OperateInfo info)
    {
        // Sends the command with argument 0 first, then "et" with the key's Index.
        mFightProxy.RequestInfo(string.Format("{0} 0", info.operateCommand));
        mFightProxy.RequestInfo(string.Format("et {0}", info.Index));
        UserData.Instance.currentQuickKey = info;
        EventCenter.HandleGameEvent(GameEventType.GAME_SHIELD_YAO_OPERATE_EVENT, null);
    }

    void TouchStart(GameObject ob) //按下
    {
        isDown = true;
        isOnClick = true;
        lastIsDownTime = Time.time;
    }
    /// <summary>
    /// Does the same as TouchStart, but Awake wires only TouchStart to the button.
    /// </summary>
    public void OnPointDown(GameObject ob) //按下
    {
        isOnClick = true;
        isDown = true;
        lastIsDownTime = Time.time;
    }
    public void OnPointUp(GameObject ob)
    {
        isDown = false;
    }
    public void OnPointExit(GameObject ob)
    {
        isDown = false;
    }

    void FixedUpdate()
    {
        if (timer > 0 && maxCD > 0)
        {
            timer -= Time.deltaTime;
            // With maxCD 2, after one second timer is 1 and the overlay is half full.
            cdImage.fillAmount = timer / maxCD;
        }

        if (isDown)
        {
            // Once a press is held past 0.4 seconds this fires a single time: clearing isDown
            // stops repeats, and clearing isOnClick cancels the click on release; the view opens
            // only for keys with an Index.
            if (Time.time - lastIsDownTime > delay) //长按操作
            {
                Debug.Log("长按");
                if(oInfo != null && !string.IsNullOrEmpty(oInfo.Index))
                    EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_QUICK_KEY_VIEW_EVENT, oInfo);
                lastIsDownTime = Time.time;
                isDown = false;

                isOnClick = false;

            }
        }
    }
}
