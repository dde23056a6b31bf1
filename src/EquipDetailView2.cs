/*
 * Fills a two-panel equipment detail popup: the unsuffixed fields show the main item and the
 * fields ending in 2 show a second item to compare it with, taken from a message's mainEquipMsg
 * and compareEquipMsg. Init handles an EquipmentDetailMsg and InitPrestageEquipDetailView2 handles
 * a PrestageGoodsDetailMsg. Each one nulls the other path's stored message, fills the main panel
 * (which stores its own message), then fills the compare panel. CreateOperateButton builds one
 * button per command from whichever stored message matches the view type, and ShowGem sets up each
 * gem slot. Closing, by button or by GAME_CLOSE_VIEW_EVENT, hands the object back to UIManager
 * under the prefab path.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EquipDetailView2 : MVCBehavior
{
    /// <summary>
    /// Resource path this view is loaded from. HandleEvent and Close repeat the same literal when
    /// handing the object back to UIManager, so all three must stay equal.
    /// </summary>
    public const string PrefabPath2 = "Prefabs/Package/EquipDetailView2";
    public UnityEngine.UI.Button closeButton;
    /// <summary>
    /// Message last shown through Init. mainEquipInit compares against it to skip reloading
    /// unchanged icons, and CreateOperateButton reads its cmdList for view types other than
    /// PrestageEquipDetailView. InitPrestageEquipDetailView2 nulls it, so after an init at most one
    /// of this field and predetailMsg is set.
    /// </summary>
    private EquipmentDetailMsg detailMsg;
    /// <summary>
    /// Prestage counterpart of detailMsg. PremainEquipInit sets it, and both PrecompareEquip and
    /// CreateOperateButton read it when the view type is PrestageEquipDetailView.
    /// </summary>
    private PrestageGoodsDetailMsg predetailMsg;
    public UnityEngine.UI.Text equipName;
    public UnityEngine.UI.Image gradeImage;
    public UnityEngine.UI.Image iconImage;
    public UnityEngine.UI.Text mainTitleText;
    public UnityEngine.UI.Text mainAttriText;
    public UnityEngine.UI.Text posDescText;
    public UnityEngine.UI.Text posDesc;
    public UnityEngine.UI.Text durabilityText;
    public UnityEngine.UI.Text durabiValue;
    public UnityEngine.UI.Text priceText;
    public UnityEngine.UI.Text priceValue;
    public UnityEngine.UI.Text levelLimitText;
    public UnityEngine.UI.Text levelLimit;
    public UnityEngine.UI.Text jobLimitText;
    public UnityEngine.UI.Text jobLimit;
    public UnityEngine.UI.Text equipBindStateText;
    public UnityEngine.RectTransform bkTran;
    public UnityEngine.RectTransform upTran;
    public UnityEngine.UI.Text midContentText1;
    public UnityEngine.UI.Text midContentText2;
    public UnityEngine.UI.Text midContentText3;
    /// <summary>
    /// Receives the main item's grade through NumberStringTranslateUtil.SetNameTwoColor; twoColor2
    /// does the same for the compare panel.
    /// </summary>
    public TextTwoColor twoColor;
    private const int MinHeight = 400;
    private const int MaxHeight = 1200;
    /// <summary>
    /// Gem slot frames and gem icons, indexed 0, 1 and 2 for red, yellow and blue as ShowGem is
    /// called, so gems and gemParents each need at least three entries.
    /// </summary>
    public UnityEngine.UI.Image[] gemParents;
    public UnityEngine.UI.Image[] gems;
    public UnityEngine.UI.Text equipName2;
    public UnityEngine.UI.Image gradeImage2;
    public UnityEngine.UI.Image iconImage2;
    public UnityEngine.UI.Text mainTitleText2;
    public UnityEngine.UI.Text mainAttriText2;
    public UnityEngine.UI.Text posDescText2;
    public UnityEngine.UI.Text posDesc2;
    public UnityEngine.UI.Text equipState;
    public UnityEngine.UI.Text durabilityText2;
    public UnityEngine.UI.Text durabiValue2;
    public UnityEngine.UI.Text priceText2;
    public UnityEngine.UI.Text priceValue2;
    public UnityEngine.UI.Text levelLimitText2;
    public UnityEngine.UI.Text levelLimit2;
    public UnityEngine.UI.Text jobLimitText2;
    public UnityEngine.UI.Text jobLimit2;
    public UnityEngine.UI.Text equipBindStateText2;
    public UnityEngine.RectTransform bkTran2;
    public UnityEngine.RectTransform upTran2;
    /// <summary>
    /// Bar that CreateOperateButton clears and refills with command buttons; its width sets their
    /// spacing.
    /// </summary>
    public UnityEngine.RectTransform bottomTran;
    public UnityEngine.UI.Text midContentText12;
    public UnityEngine.UI.Text midContentText22;
    public UnityEngine.UI.Text midContentText32;
    public TextTwoColor twoColor2;
    private const int MinHeight2 = 400;
    private const int MaxHeight2 = 1200;
    public UnityEngine.UI.Image[] gemParents2;
    public UnityEngine.UI.Image[] gems2;

    /// <summary>
    /// Returns true only for GAME_CLOSE_VIEW_EVENT, which it consumes by handing this object back
    /// to UIManager; every other event returns false.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool ret = true;
        switch (eventtype)
        {
            case GameEventType.GAME_CLOSE_VIEW_EVENT:
                UIManager.Instance.Enqueue("Prefabs/Package/EquipDetailView2", base.gameObject);
                break;
            default:
                ret = false;
                break;
        }
        return ret;
    }

    private void Awake()
    {
        // Unity's bool conversion of the component skips the listener when no close button is
        // assigned.
        if (this.closeButton)
        {
            this.closeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Close));
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    private void Start()
    {
        // Start runs once per component, so these fixed labels are localized the first time the
        // view is enabled and are kept across later init calls, which only write the value texts
        // beside them.
        this.levelLimit.text = Localization.Instance["levelLimit"];
        this.jobLimit.text = Localization.Instance["jobLimit"];
        this.posDesc.text = Localization.Instance["posDesc"];
        this.levelLimit2.text = Localization.Instance["levelLimit"];
        this.jobLimit2.text = Localization.Instance["jobLimit"];
        this.posDesc2.text = Localization.Instance["posDesc"];
        this.equipState.text = Localization.Instance["equipstate"];
    }

    private void Close()
    {
        // Plays the click sound, then returns the object the same way HandleEvent does on
        // GAME_CLOSE_VIEW_EVENT.
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue("Prefabs/Package/EquipDetailView2", base.gameObject);
    }

    public void Init(EquipViewType equipViewType, EquipmentDetailMsg msg)
    {
        // Clearing predetailMsg means a later InitPrestageEquipDetailView2 finds it null and
        // reloads both main icons instead of comparing paths with an older prestage message.
        this.predetailMsg = null;
        this.mainEquipInit(equipViewType, msg);
        this.compareEquip(msg);
    }

    public void InitPrestageEquipDetailView2(EquipViewType equipViewType, PrestageGoodsDetailMsg msg)
    {
        // Same reset in the other direction, so a later Init reloads the main icons. The order
        // below matters because PrecompareEquip reads this.predetailMsg, which only
        // PremainEquipInit sets.
        this.detailMsg = null;
        this.PremainEquipInit(equipViewType, msg);
        this.PrecompareEquip(msg);
    }

    /// <summary>
    /// Fills the compare panel for a prestage message. Icons come from the msg argument, but every
    /// text field reads this.predetailMsg.compareEquipMsg, so this relies on PremainEquipInit
    /// having just stored the same msg. Unlike compareEquip, it does not colour the job limit.
    /// </summary>
    private void PrecompareEquip(PrestageGoodsDetailMsg msg)
    {
        // The image stays hidden until its texture arrives, so the previous item's sprite is not
        // shown meanwhile. Compare icons reload on every call, with no path check.
        this.iconImage2.enabled = false;
        ResourceUtil.AsynLoadObject(this, msg.compareEquipMsg.iconPath, texture =>
        {
            Texture2D texture2D = texture as Texture2D;
            Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
            this.iconImage2.sprite = s;
            this.iconImage2.enabled = true;
        });

        this.gradeImage2.enabled = false;
        ResourceUtil.AsynLoadObject(this, msg.compareEquipMsg.gradIconPath, texture =>
        {
            Texture2D texture2D = texture as Texture2D;
            Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
            this.gradeImage2.sprite = s;
            this.gradeImage2.enabled = true;
        });

        NumberStringTranslateUtil.SetNameTwoColor(this.twoColor2, this.predetailMsg.compareEquipMsg.grade);
        this.equipName2.text = this.predetailMsg.compareEquipMsg.equipName;
        this.mainTitleText2.text = this.predetailMsg.compareEquipMsg.mainAttTitle;
        this.mainAttriText2.text = this.predetailMsg.compareEquipMsg.mainAttNumber;
        this.posDescText2.text = this.predetailMsg.compareEquipMsg.equipPosTitle;
        this.durabilityText2.text = Localization.Instance["durability"];
        this.durabiValue2.text = this.predetailMsg.compareEquipMsg.naijiuDesc;
        this.priceText2.text = Localization.Instance["price"];
        this.priceValue2.text = this.predetailMsg.compareEquipMsg.sellDesc;
        this.levelLimitText2.text = this.predetailMsg.compareEquipMsg.limitLevel;
        this.jobLimitText2.text = this.predetailMsg.compareEquipMsg.limitJob;
        this.equipBindStateText2.text = this.predetailMsg.compareEquipMsg.equipBindState;

        // With isAuthorState, each basic attribute line is shown only when its text is not
        // string.Empty; a null text still counts as non-empty here. Otherwise the third line shows
        // the jianding_desc string followed by authorSpend, and the first two lines keep whatever
        // they last showed.
        if (this.predetailMsg.compareEquipMsg.isAuthorState)
        {
            if (this.predetailMsg.compareEquipMsg.basicAttriText1 == string.Empty)
            {
                this.midContentText12.gameObject.SetActive(false);
            }
            else
            {
                this.midContentText12.gameObject.SetActive(true);
            }

            if (this.predetailMsg.compareEquipMsg.basicAttriText2 == string.Empty)
            {
                this.midContentText22.gameObject.SetActive(false);
            }
            else
            {
                this.midContentText22.gameObject.SetActive(true);
            }
            this.midContentText12.text = this.predetailMsg.compareEquipMsg.basicAttriText1;
            this.midContentText22.text = this.predetailMsg.compareEquipMsg.basicAttriText2;
            this.midContentText32.text = this.predetailMsg.compareEquipMsg.wholeDesc;
        }
        else
        {
            this.midContentText32.text = Localization.Instance["jianding_desc"] + this.predetailMsg.compareEquipMsg.authorSpend;
        }

        // Slots 0, 1 and 2 go with red, yellow and blue. ShowGem casts the index to GemColorType,
        // so this order must match that enum.
        this.ShowGem(this.gemParents2, msg.compareEquipMsg.isHaveRedHold, this.gems2[0], 0, msg.compareEquipMsg.redGrade);
        this.ShowGem(this.gemParents2, msg.compareEquipMsg.isHaveYellowHold, this.gems2[1], 1, msg.compareEquipMsg.yellowGrade);
        this.ShowGem(this.gemParents2, msg.compareEquipMsg.isHaveBlueHold, this.gems2[2], 2, msg.compareEquipMsg.blueGrade);
    }

    /// <summary>
    /// Fills the main panel for a prestage message and stores it in predetailMsg, then builds the
    /// command buttons and the gem slots.
    /// </summary>
    private void PremainEquipInit(EquipViewType equipViewType, PrestageGoodsDetailMsg msg)
    {
        // Skips the reload when the previous prestage message had the same icon path, so the
        // sprite already shown stays. A null predetailMsg, on the first call or after Init, forces
        // the load; the grade icon below is checked the same way.
        if (this.predetailMsg == null || !this.predetailMsg.mainEquipMsg.iconPath.Equals(msg.mainEquipMsg.iconPath))
        {
            this.iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.iconPath, texture =>
            {
                Texture2D texture2D = texture as Texture2D;
                Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                this.iconImage.sprite = s;
                this.iconImage.enabled = true;
            });
        }
        if (this.predetailMsg == null || !this.predetailMsg.mainEquipMsg.gradIconPath.Equals(msg.mainEquipMsg.gradIconPath))
        {
            this.gradeImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.gradIconPath, texture =>
            {
                Texture2D texture2D = texture as Texture2D;
                Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                this.gradeImage.sprite = s;
                this.gradeImage.enabled = true;
            });
        }
        // Stored before CreateOperateButton, which reads predetailMsg for the prestage view type,
        // and before PrecompareEquip, which reads it for all of its text.
        this.predetailMsg = msg;
        NumberStringTranslateUtil.SetNameTwoColor(this.twoColor, this.predetailMsg.mainEquipMsg.grade);
        this.equipName.text = this.predetailMsg.mainEquipMsg.equipName;
        this.mainTitleText.text = this.predetailMsg.mainEquipMsg.mainAttTitle;
        this.mainAttriText.text = this.predetailMsg.mainEquipMsg.mainAttNumber;
        this.posDescText.text = this.predetailMsg.mainEquipMsg.equipPosTitle;
        this.durabiValue.text = this.predetailMsg.mainEquipMsg.naijiuDesc;
        this.durabilityText.text = Localization.Instance["durability"];
        this.priceText.text = Localization.Instance["price"];
        this.priceValue.text = this.predetailMsg.mainEquipMsg.sellDesc;
        // int.Parse throws on a limitLevel that is not an integer string, which leaves the rest of
        // the panel unfilled. Example: a limit of 30 with the player at level 25 paints the number
        // red; at level 30 or above it gets the orange Color32(204, 102, 24).
        if (int.Parse(this.predetailMsg.mainEquipMsg.limitLevel) > UserData.Instance.Level)
        {
            this.levelLimitText.color = Color.red;
        }
        else
        {
            this.levelLimitText.color = new Color32(204, 102, 24, 255);
        }
        this.levelLimitText.text = this.predetailMsg.mainEquipMsg.limitLevel;
        this.jobLimitText.text = this.predetailMsg.mainEquipMsg.limitJob;
        this.equipBindStateText.text = this.predetailMsg.mainEquipMsg.equipBindState;

        if (this.predetailMsg.mainEquipMsg.isAuthorState)
        {
            if (this.predetailMsg.mainEquipMsg.basicAttriText1 == string.Empty)
            {
                this.midContentText1.gameObject.SetActive(false);
            }
            else
            {
                this.midContentText1.gameObject.SetActive(true);
            }

            if (this.predetailMsg.mainEquipMsg.basicAttriText2 == string.Empty)
            {
                this.midContentText2.gameObject.SetActive(false);
            }
            else
            {
                this.midContentText2.gameObject.SetActive(true);
            }
            this.midContentText1.text = this.predetailMsg.mainEquipMsg.basicAttriText1;
            this.midContentText2.text = this.predetailMsg.mainEquipMsg.basicAttriText2;
            this.midContentText3.text = this.predetailMsg.mainEquipMsg.wholeDesc;
        }
        else
        {
            this.midContentText3.text = Localization.Instance["jianding_desc"] + this.predetailMsg.mainEquipMsg.authorSpend;
        }
        // Called only after predetailMsg is stored, because the prestage branch builds its buttons
        // from it.
        this.CreateOperateButton(equipViewType);
        this.ShowGem(this.gemParents, msg.mainEquipMsg.isHaveRedHold, this.gems[0], 0, msg.mainEquipMsg.redGrade);
        this.ShowGem(this.gemParents, msg.mainEquipMsg.isHaveYellowHold, this.gems[1], 1, msg.mainEquipMsg.yellowGrade);
        this.ShowGem(this.gemParents, msg.mainEquipMsg.isHaveBlueHold, this.gems[2], 2, msg.mainEquipMsg.blueGrade);
    }

    /// <summary>
    /// Fills the compare panel from msg.compareEquipMsg for a normal message. It reads msg
    /// directly, and it marks a job limit that differs from the player's job in red.
    /// </summary>
    private void compareEquip(EquipmentDetailMsg msg)
    {
        this.iconImage2.enabled = false;
        ResourceUtil.AsynLoadObject(this, msg.compareEquipMsg.iconPath, texture =>
        {
            Texture2D texture2D = texture as Texture2D;
            Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
            this.iconImage2.sprite = s;
            this.iconImage2.enabled = true;
        });

        this.gradeImage2.enabled = false;
        ResourceUtil.AsynLoadObject(this, msg.compareEquipMsg.gradIconPath, texture =>
        {
            Texture2D texture2D = texture as Texture2D;
            Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
            this.gradeImage2.sprite = s;
            this.gradeImage2.enabled = true;
        });

        NumberStringTranslateUtil.SetNameTwoColor(this.twoColor2, msg.compareEquipMsg.grade);
        this.equipName2.text = msg.compareEquipMsg.equipName;
        this.mainTitleText2.text = msg.compareEquipMsg.mainAttTitle;
        this.mainAttriText2.text = msg.compareEquipMsg.mainAttNumber;
        this.posDescText2.text = msg.compareEquipMsg.equipPosTitle;
        this.durabiValue2.text = msg.compareEquipMsg.naijiuDesc;
        this.durabilityText2.text = Localization.Instance["durability"];
        this.priceText2.text = Localization.Instance["price"];
        this.priceValue2.text = msg.compareEquipMsg.sellDesc;
        this.levelLimitText2.text = msg.compareEquipMsg.limitLevel;
        // Plain string comparison with playerHeroInfo.Job. On a mismatch the value is wrapped in a
        // rich-text colour tag, which only renders as colour when rich text is on for the Text.
        if (msg.compareEquipMsg.limitJob != UserData.Instance.playerHeroInfo.Job)
        {
            this.jobLimitText2.text = string.Format("<color=#FF0000FF>{0}</color>", msg.compareEquipMsg.limitJob);
        }
        else
        {
            this.jobLimitText2.text = msg.compareEquipMsg.limitJob;
        }
        this.equipBindStateText2.text = msg.compareEquipMsg.equipBindState;

        // The middle text has three cases. An isAuthorState item lists its basic attributes and
        // wholeDesc. Otherwise a null authorSpend shows goumai_desc plus sellDesc, and any other
        // authorSpend shows jianding_desc plus that value. The last two cases only blank the first
        // two lines, so a line hidden earlier stays hidden and a visible one stays visible but
        // empty.
        if (msg.compareEquipMsg.isAuthorState)
        {
            if (msg.compareEquipMsg.basicAttriText1 == string.Empty)
            {
                this.midContentText12.gameObject.SetActive(false);
            }
            else
            {
                this.midContentText12.gameObject.SetActive(true);
            }

            if (msg.compareEquipMsg.basicAttriText2 == string.Empty)
            {
                this.midContentText22.gameObject.SetActive(false);
            }
            else
            {
                this.midContentText22.gameObject.SetActive(true);
            }
            this.midContentText12.text = msg.compareEquipMsg.basicAttriText1;
            this.midContentText22.text = msg.compareEquipMsg.basicAttriText2;
            this.midContentText32.text = msg.compareEquipMsg.wholeDesc;
        }
        else if (msg.compareEquipMsg.authorSpend == null)
        {
            this.midContentText12.text = string.Empty;
            this.midContentText22.text = string.Empty;
            this.midContentText32.text = Localization.Instance["goumai_desc"] + string.Format("{0}\n", msg.compareEquipMsg.sellDesc);
        }
        else
        {
            this.midContentText12.text = string.Empty;
            this.midContentText22.text = string.Empty;
            this.midContentText32.text = Localization.Instance["jianding_desc"] + string.Format("{0}\n", msg.compareEquipMsg.authorSpend);
        }

        this.ShowGem(this.gemParents2, msg.compareEquipMsg.isHaveRedHold, this.gems2[0], 0, msg.compareEquipMsg.redGrade);
        this.ShowGem(this.gemParents2, msg.compareEquipMsg.isHaveYellowHold, this.gems2[1], 1, msg.compareEquipMsg.yellowGrade);
        this.ShowGem(this.gemParents2, msg.compareEquipMsg.isHaveBlueHold, this.gems2[2], 2, msg.compareEquipMsg.blueGrade);
    }

    /// <summary>
    /// Fills the main panel for a normal message and stores it in detailMsg, then builds the
    /// command buttons and gem slots. It uses the same icon caching and level colouring as
    /// PremainEquipInit, plus the job colouring and three-way middle text of compareEquip.
    /// </summary>
    private void mainEquipInit(EquipViewType equipViewType, EquipmentDetailMsg msg)
    {
        // Reloads only when detailMsg is null (on the first call or after a prestage init) or the
        // icon path changed; the grade icon below is checked the same way.
        if (this.detailMsg == null || !this.detailMsg.mainEquipMsg.iconPath.Equals(msg.mainEquipMsg.iconPath))
        {
            this.iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.iconPath, texture =>
            {
                Texture2D texture2D = texture as Texture2D;
                Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                this.iconImage.sprite = s;
                this.iconImage.enabled = true;
            });
        }

        if (this.detailMsg == null || !this.detailMsg.mainEquipMsg.gradIconPath.Equals(msg.mainEquipMsg.gradIconPath))
        {
            this.gradeImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.gradIconPath, texture =>
            {
                Texture2D texture2D = texture as Texture2D;
                Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                this.gradeImage.sprite = s;
                this.gradeImage.enabled = true;
            });
        }

        // Must be set before CreateOperateButton runs at the end, which reads detailMsg.cmdList
        // for view types other than PrestageEquipDetailView.
        this.detailMsg = msg;
        NumberStringTranslateUtil.SetNameTwoColor(this.twoColor, msg.mainEquipMsg.grade);
        this.equipName.text = msg.mainEquipMsg.equipName;
        this.mainTitleText.text = msg.mainEquipMsg.mainAttTitle;
        this.mainAttriText.text = msg.mainEquipMsg.mainAttNumber;
        this.posDescText.text = msg.mainEquipMsg.equipPosTitle;
        this.durabiValue.text = msg.mainEquipMsg.naijiuDesc;
        this.durabilityText.text = Localization.Instance["durability"];
        this.priceText.text = Localization.Instance["price"];
        this.priceValue.text = msg.mainEquipMsg.sellDesc;
        Debug.Log("priceValue " + this.priceValue.text);

        // Reads the just-stored detailMsg, which is msg. A limitLevel that int.Parse cannot read
        // throws here.
        if (int.Parse(this.detailMsg.mainEquipMsg.limitLevel) > UserData.Instance.Level)
        {
            this.levelLimitText.color = Color.red;
        }
        else
        {
            this.levelLimitText.color = new Color32(204, 102, 24, 255);
        }
        this.levelLimitText.text = msg.mainEquipMsg.limitLevel;
        if (msg.mainEquipMsg.limitJob != UserData.Instance.playerHeroInfo.Job)
        {
            this.jobLimitText.text = string.Format("<color=#FF0000FF>{0}</color>", msg.mainEquipMsg.limitJob);
        }
        else
        {
            this.jobLimitText.text = msg.mainEquipMsg.limitJob;
        }
        this.equipBindStateText.text = msg.mainEquipMsg.equipBindState;

        if (msg.mainEquipMsg.isAuthorState)
        {
            if (msg.mainEquipMsg.basicAttriText1 == string.Empty)
            {
                this.midContentText1.gameObject.SetActive(false);
            }
            else {
                this.midContentText1.gameObject.SetActive(true);
            }

            if (msg.mainEquipMsg.basicAttriText2 == string.Empty)
            {
                this.midContentText2.gameObject.SetActive(false);
            }
            else
            {
                this.midContentText2.gameObject.SetActive(true);
            }
            this.midContentText1.text = msg.mainEquipMsg.basicAttriText1;
            this.midContentText2.text = msg.mainEquipMsg.basicAttriText2;
            this.midContentText3.text = msg.mainEquipMsg.wholeDesc;
        }
        else if (msg.mainEquipMsg.authorSpend == null)
        {
            this.midContentText1.text = string.Empty;
            this.midContentText2.text = string.Empty;
            this.midContentText3.text = Localization.Instance["goumai_desc"] + string.Format("{0}\n", msg.mainEquipMsg.sellDesc);
        }
        else
        {
            this.midContentText1.text = string.Empty;
            this.midContentText2.text = string.Empty;
            this.midContentText3.text = Localization.Instance["jianding_desc"] + string.Format("{0}\n", msg.mainEquipMsg.authorSpend);
        }




        this.CreateOperateButton(equipViewType);
        this.ShowGem(this.gemParents, msg.mainEquipMsg.isHaveRedHold, this.gems[0], 0, msg.mainEquipMsg.redGrade);
        this.ShowGem(this.gemParents, msg.mainEquipMsg.isHaveYellowHold, this.gems[1], 1, msg.mainEquipMsg.yellowGrade);
        this.ShowGem(this.gemParents, msg.mainEquipMsg.isHaveBlueHold, this.gems[2], 2, msg.mainEquipMsg.blueGrade);
    }

  /// <summary>
  /// Replaces the buttons in bottomTran with one OperateButton per command. Commands come from
  /// predetailMsg for PrestageEquipDetailView and from detailMsg for every other view type, so the
  /// matching message must already be stored. Buttons are placed in equal slices of the bar's
  /// width.
  /// </summary>
  public void CreateOperateButton(EquipViewType equipViewType)
  {
        this.bottomTran.ClearChild();
        if (equipViewType == EquipViewType.PrestageEquipDetailView)
        {
            // The prefab is loaded once and then instantiated once per command.
            GameObject item = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
            int i = this.predetailMsg.cmdList.Count;
            // With zero commands this float division gives Infinity, but the loop then never runs,
            // so the bar is simply left empty.
            float buttonWidthStep = this.bottomTran.rect.width / i;
            for (int k = 0; k < i; k++)
            {
                GameObject buttonItem = GameObject.Instantiate<GameObject>(item);
                UIManager.Instance.ResetUILocalPosition(buttonItem, this.bottomTran);
                RectTransform buttonRect = buttonItem.transform as RectTransform;
                // Puts the button at the centre of slice k, measured from the anchor. For example,
                // a width of 600 with 3 commands gives a step of 200 and x values of 100, 300 and
                // 500.
                buttonRect.anchoredPosition = new Vector2((k + 0.5f) * buttonWidthStep, 0f);
                buttonItem.GetComponent<OperateButton>().Init(this.predetailMsg.cmdList[k]);
            }
        }
        else
        {
            // Same layout, built from detailMsg.
            GameObject item = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
            int i = this.detailMsg.cmdList.Count;
            float buttonWidthStep = this.bottomTran.rect.width / i;
            for (int k = 0; k < i; k++)
            {
                GameObject buttonItem = GameObject.Instantiate<GameObject>(item);
                UIManager.Instance.ResetUILocalPosition(buttonItem, this.bottomTran);
                RectTransform buttonRect = buttonItem.transform as RectTransform;
                buttonRect.anchoredPosition = new Vector2((k + 0.5f) * buttonWidthStep, 0f);
                buttonItem.GetComponent<OperateButton>().Init(this.detailMsg.cmdList[k]);
            }
        }
    }

    /// <summary>
    /// Shows or hides the slot frame at index according to isHold and hides the gem icon. When
    /// grade is above 0, it looks up the gem data for that colour and grade and loads its icon. A
    /// grade of 0 or below leaves an empty frame, or nothing at all when isHold is false.
    /// </summary>
    private void ShowGem(UnityEngine.UI.Image[] gemParents, bool isHold, UnityEngine.UI.Image image, int index, int grade)
    {
        gemParents[index].enabled = isHold;
        image.enabled = false;
        if (grade > 0)
        {
            // The slot index is cast straight to GemColorType, so the index passed in also selects
            // the gem colour.
            EquipGemData edata = DataManager.Instance.RetriveGemData((EquipGemData.GemColorType)index, grade);
            ResourceUtil.AsynLoadObject(this, edata.gemIcon, texture =>
            {
                Texture2D texture2D = texture as Texture2D;
                Sprite s = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
                image.sprite = s;
                image.enabled = true;
            });
        }
    }
}
