/*
 * Shows one piece of equipment in a detail panel, filled either from an EquipmentDetailMsg through
 * Init or from a PrestageGoodsDetailMsg through InitPrestageGoodsDetail. Each Init writes the
 * message fields into text and image components and colours the level limit against UserData; Init
 * also colours the job limit. Icon textures load asynchronously, and only when their path changes.
 * Each Init then calls CreateOperateButton to lay out command buttons along bottomTran and ShowGem
 * for the three gem slots. The two messages are kept in detailMsg and predetailMsg, and each Init
 * clears the other, so only one is set at a time. Closing by button or by the close-view event
 * hands the object back to UIManager under PrefabPath.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 装备详情的View
/// </summary>
public class EquipDetailView : MVCBehavior
{
    #region 静态变量
    /// <summary>
    /// Resource path of this view's prefab, also used as the key passed to
    /// UIManager.Instance.Enqueue when the view closes.
    /// </summary>
    public const string PrefabPath = "Prefabs/Package/EquipDetailView";
    #endregion

    #region UI组件
    public Button closeButton;

    /// <summary>
    /// Last message shown by Init. It is compared with the next message so that unchanged icons are
    /// not reloaded, and CreateOperateButton reads it for views other than the preview.
    /// InitPrestageGoodsDetail sets it to null.
    /// </summary>
    private EquipmentDetailMsg detailMsg;
    /// <summary>
    /// Last message shown by InitPrestageGoodsDetail, used the same way for the preview view; Init
    /// sets it to null.
    /// </summary>
    private PrestageGoodsDetailMsg predetailMsg;

    public Text equipName;
    public Image gradeImage;
    public Image iconImage;

    public Text mainTitleText;
    public Text mainAttriText;

    public Text posDescText;//类型
    public Text posDesc;

    public Text durabilityText;//耐久
    public Text durabiValue;

    public Text priceText;//售价(铜钱)
    public Text priceValue;

    public Text levelLimitText;//等级限制
    public Text levelLimit;

    public Text jobLimitText;//职业限制
    public Text jobLimit;

    public Text equipBindStateText;//装备绑定状态

    public RectTransform bkTran;
    public RectTransform upTran;
    public RectTransform bottomTran;

    public Text midContentText1;
    public Text midContentText2;
    public Text midContentText3;

    /// <summary>
    /// Passed with the item grade to NumberStringTranslateUtil.SetNameTwoColor by both Init
    /// methods.
    /// </summary>
    public TextTwoColor twoColor;

    //高度
    private const int MinHeight = 400;
    private const int MaxHeight = 1200;
    #endregion

    #region 宝石相关
    /// <summary>
    /// Slot frames indexed 0, 1, 2 in the order red, yellow, blue used by the ShowGem calls; a
    /// frame's Image is enabled only when the item has that socket.
    /// </summary>
    public Image[] gemParents;
    /// <summary>
    /// Gem icons in the same index order; each stays hidden until its texture has loaded.
    /// </summary>
    public Image[] gems;
    #endregion


	#region 接收数据的方法
	/// <summary>
	/// 覆写父类的方法，用于接收数据
	/// </summary>
	/// <param name="eventtype"></param>
	/// <param name="data"></param>
	/// <returns></returns>
	public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Starts as true and is cleared only by the default case, so the method returns true for
        // GAME_CLOSE_VIEW_EVENT and false for every other event type.
        bool handled = true;

        switch (eventtype)
        {
            case GameEventType.GAME_CLOSE_VIEW_EVENT:
                //发送关闭界面的事件
                UIManager.Instance.Enqueue(PrefabPath, gameObject);
                break;
            default:
                handled = false;
                break;
        }

        return handled;
    }
    #endregion

    #region 相关初始化

    /// <summary>
    /// 绑定事件
    /// </summary>
    void Awake()
    {
        //关闭按钮绑定事件
        this.closeButton.onClick.AddListener(Close);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    /// <summary>
    /// 初始化本地化
    /// </summary>
    void Start()
    {
        // Labels are localized once here, while the value fields beside them are filled later by
        // the Init methods. InitPrestageGoodsDetail writes durabilityText and priceText again with
        // the same keys.
        levelLimit.text = Localization.Instance["levelLimit"];
        jobLimit.text = Localization.Instance["jobLimit"];
        posDesc.text = Localization.Instance["posDesc"];
        durabilityText.text = Localization.Instance["durability"];
        priceText.text = Localization.Instance["price"];
    }

	/// <summary>
	/// 用户点击关闭按钮
	/// </summary>
	private void Close()
    {
        // Plays the click sound, then makes the same UIManager call that the close-view event
        // makes.
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

	/// <summary>
	/// 初始化装备详情数据
	/// </summary>
	/// <param name="equipViewType"></param>
	/// <param name="msg"></param>
	public void Init(EquipViewType equipViewType, EquipmentDetailMsg msg)
    {
        // Only one of the two messages is kept. InitPrestageGoodsDetail likewise nulls detailMsg,
        // so the first Init after a preview finds detailMsg null and reloads both icons.
        predetailMsg = null;
        // 新数据和老数据的图片地址不同才重新加载图片
        if (detailMsg == null || !detailMsg.mainEquipMsg.iconPath.Equals(msg.mainEquipMsg.iconPath))
        {
            // The old icon is hidden while the new texture loads, so a stale picture never shows
            // beside the new name. The callback builds a full-size sprite with a centred pivot
            // from the texture and re-enables the image.
            iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.iconPath, delegate (UnityEngine.Object texture)
           {
               Texture2D equipTexture = texture as Texture2D;
               var sprite = Sprite.Create(equipTexture, new Rect(0, 0, equipTexture.width, equipTexture.height), new Vector2(0.5f, 0.5f));
               iconImage.sprite = sprite;
               iconImage.enabled = true;
           });
        }
        // 新数据和老数据的图片地址不同才重新加载图片
        if (detailMsg == null || !detailMsg.mainEquipMsg.gradIconPath.Equals(msg.mainEquipMsg.gradIconPath))
        {
            gradeImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.gradIconPath, delegate (UnityEngine.Object texture)
            {
                Texture2D gradTexture = texture as Texture2D;
                var sprite = Sprite.Create(gradTexture, new Rect(0, 0, gradTexture.width, gradTexture.height), new Vector2(0.5f, 0.5f));
                gradeImage.sprite = sprite;
                gradeImage.enabled = true;
            });
        }
        // Stored only after the path comparisons above, because they need the previous message.
        detailMsg = msg;
        NumberStringTranslateUtil.SetNameTwoColor(twoColor, this.detailMsg.mainEquipMsg.grade);
        equipName.text = this.detailMsg.mainEquipMsg.equipName;
        mainTitleText.text = this.detailMsg.mainEquipMsg.mainAttTitle;
        mainAttriText.text = this.detailMsg.mainEquipMsg.mainAttNumber;
        posDescText.text = this.detailMsg.mainEquipMsg.equipPosTitle;
        durabiValue.text = this.detailMsg.mainEquipMsg.naijiuDesc;
        priceValue.text = this.detailMsg.mainEquipMsg.sellDesc;
        // The price label is enlarged to 1.2 times for the on-sale view and reset to normal scale
        // otherwise, since the same instance can be reused for another view type.
        if (equipViewType == EquipViewType.OnSaleEquipDetailView)
        {
            priceText.transform.localScale = Vector3.one * 1.2f;
        }
        else
        {
            priceText.transform.localScale = Vector3.one;
        }

        // limitLevel is a string and must parse as an integer, or int.Parse throws. Above the
        // player's level the value turns red; at or below it (limit 30, level 30, for example) it
        // uses the normal colour.
        if (int.Parse(this.detailMsg.mainEquipMsg.limitLevel) > UserData.Instance.Level)
        {
            levelLimitText.color = Color.red;
        }
        else
        {
            levelLimitText.color = new Color32(204, 102, 24, 255);
        }
        levelLimitText.text = this.detailMsg.mainEquipMsg.limitLevel;
        // When the required job differs from the player's hero job, the text is wrapped in a red
        // rich-text colour tag; a matching job is shown plain.
        if (this.detailMsg.mainEquipMsg.limitJob != UserData.Instance.playerHeroInfo.Job)
        {
            jobLimitText.text = string.Format("<color=#FF0000FF>{0}</color>", this.detailMsg.mainEquipMsg.limitJob);
        }
        else
        {
            jobLimitText.text = this.detailMsg.mainEquipMsg.limitJob;
        }
        equipBindStateText.text = this.detailMsg.mainEquipMsg.equipBindState;
        // Identified items show their basic attribute lines, hiding each line object whose text is
        // empty, and put the whole description in the third line.
        if (this.detailMsg.mainEquipMsg.isAuthorState)
        {
            if (this.detailMsg.mainEquipMsg.basicAttriText1 == string.Empty)
            {
                midContentText1.gameObject.SetActive(false);
            }
            else
            {
                midContentText1.gameObject.SetActive(true);
            }

            if (this.detailMsg.mainEquipMsg.basicAttriText2 == string.Empty)
            {
                midContentText2.gameObject.SetActive(false);
            }
            else
            {
                midContentText2.gameObject.SetActive(true);
            }
            midContentText1.text = this.detailMsg.mainEquipMsg.basicAttriText1;

            midContentText2.text = this.detailMsg.mainEquipMsg.basicAttriText2;
            midContentText3.text = this.detailMsg.mainEquipMsg.wholeDesc;
        }
        else
        {
            // Unidentified items blank the first two lines. With no identification cost the third
            // line shows the purchase text and sell price; otherwise it shows the identification
            // text and that cost, each followed by a newline.
            if (this.detailMsg.mainEquipMsg.authorSpend == null)
            {
                midContentText1.text = string.Empty;
                midContentText2.text = string.Empty;
                midContentText3.text = Localization.Instance["goumai_desc"] + string.Format("{0}\n", this.detailMsg.mainEquipMsg.sellDesc);
            }
            else
            {
                midContentText1.text = string.Empty;
                midContentText2.text = string.Empty;
                midContentText3.text = Localization.Instance["jianding_desc"] + string.Format("{0}\n", this.detailMsg.mainEquipMsg.authorSpend);
            }
        }

        // cmdList.Count sets how many slots the bottom bar is divided into; see
        // CreateOperateButton.
        CreateOperateButton(equipViewType, this.detailMsg.cmdList.Count);

        // The index argument selects both the slot frame and the gem colour, so red, yellow and
        // blue must stay at 0, 1 and 2.
        ShowGem(this.detailMsg.mainEquipMsg.isHaveRedHold, gems[0], 0, this.detailMsg.mainEquipMsg.redGrade);
        ShowGem(this.detailMsg.mainEquipMsg.isHaveYellowHold, gems[1], 1, this.detailMsg.mainEquipMsg.yellowGrade);
        ShowGem(this.detailMsg.mainEquipMsg.isHaveBlueHold, gems[2], 2, this.detailMsg.mainEquipMsg.blueGrade);
    }

	/// <summary>
	/// 预览购买数据
	/// </summary>
	/// <param name="equipViewType"></param>
	/// <param name="msg"></param>
	public void InitPrestageGoodsDetail(EquipViewType equipViewType,PrestageGoodsDetailMsg msg)
    {
        this.detailMsg = null;
        // 新数据和老数据的图片地址不同才重新加载图片
        if (this.predetailMsg == null || !this.predetailMsg.mainEquipMsg.iconPath.Equals(msg.mainEquipMsg.iconPath))
        {
            iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.iconPath, delegate (UnityEngine.Object texture)
            {
                Texture2D equipTexture = texture as Texture2D;
                var sprite = Sprite.Create(equipTexture, new Rect(0, 0, equipTexture.width, equipTexture.height), new Vector2(0.5f, 0.5f));
                iconImage.sprite = sprite;
                iconImage.enabled = true;
            });
        }

        if (this.predetailMsg == null || !this.predetailMsg.mainEquipMsg.gradIconPath.Equals(msg.mainEquipMsg.gradIconPath))
        {
            gradeImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.gradIconPath, delegate (UnityEngine.Object texture)
            {
                Texture2D gradTexture = texture as Texture2D;
                var sprite = Sprite.Create(gradTexture, new Rect(0, 0, gradTexture.width, gradTexture.height), new Vector2(0.5f, 0.5f));
                gradeImage.sprite = sprite;
                gradeImage.enabled = true;
            });
        }
        this.predetailMsg = msg;
        NumberStringTranslateUtil.SetNameTwoColor(twoColor, this.predetailMsg.mainEquipMsg.grade);
        equipName.text = this.predetailMsg.mainEquipMsg.equipName;
        mainTitleText.text = this.predetailMsg.mainEquipMsg.mainAttTitle;
        mainAttriText.text = this.predetailMsg.mainEquipMsg.mainAttNumber;
        posDescText.text = this.predetailMsg.mainEquipMsg.equipPosTitle;

        durabiValue.text = this.predetailMsg.mainEquipMsg.naijiuDesc;
        // Re-localizes these labels on every preview call, in addition to Start.
        durabilityText.text = Localization.Instance["durability"];

        priceText.text = Localization.Instance["price"];
        priceValue.text = this.predetailMsg.mainEquipMsg.sellDesc;

        // Same level rule as Init, but the job limit below is shown without the red mismatch check
        // that Init applies.
        if (int.Parse(this.predetailMsg.mainEquipMsg.limitLevel) > UserData.Instance.Level)
        {
            levelLimitText.color = Color.red;
        }
        else
        {
            levelLimitText.color = new Color32(204, 102, 24, 255);
        }
        levelLimitText.text = this.predetailMsg.mainEquipMsg.limitLevel;
        jobLimitText.text = this.predetailMsg.mainEquipMsg.limitJob;
        equipBindStateText.text = this.predetailMsg.mainEquipMsg.equipBindState;
        if (this.predetailMsg.mainEquipMsg.isAuthorState)
        {
            if (this.predetailMsg.mainEquipMsg.basicAttriText1 == string.Empty)
            {
                midContentText1.gameObject.SetActive(false);
            }
            else
            {
                midContentText1.gameObject.SetActive(true);
            }
            if (this.predetailMsg.mainEquipMsg.basicAttriText2 == string.Empty)
            {
                midContentText2.gameObject.SetActive(false);
            }
            else
            {
                midContentText2.gameObject.SetActive(true);
            }

            midContentText1.text = this.predetailMsg.mainEquipMsg.basicAttriText1;
            midContentText2.text = this.predetailMsg.mainEquipMsg.basicAttriText2;
            midContentText3.text = this.predetailMsg.mainEquipMsg.wholeDesc;
        }
        else
        {
            // Unidentified items have their first two lines blanked, and the third shows the
            // identification cost.
            midContentText1.text = string.Empty;
            midContentText2.text = string.Empty;
            midContentText3.text = Localization.Instance["jianding_desc"] + this.predetailMsg.mainEquipMsg.authorSpend;
        }
        // Preview buttons read predetailMsg.cmdList, which is why predetailMsg must be assigned
        // before this call.
        CreateOperateButton(equipViewType, this.predetailMsg.cmdList.Count);
        ShowGem(this.predetailMsg.mainEquipMsg.isHaveRedHold, gems[0], 0, this.predetailMsg.mainEquipMsg.redGrade);
        ShowGem(this.predetailMsg.mainEquipMsg.isHaveYellowHold, gems[1], 1, this.predetailMsg.mainEquipMsg.yellowGrade);
        ShowGem(this.predetailMsg.mainEquipMsg.isHaveBlueHold, gems[2], 2, this.predetailMsg.mainEquipMsg.blueGrade);
    }

    /// <summary>
    /// 展示宝石
    /// </summary>
    private void ShowGem(bool isHold, Image image, int index, int grade)
    {
        //打开/关闭 镶嵌宝石位置
        gemParents[index].enabled = isHold;
        // The icon is hidden first so a previous item's gem does not stay visible. With grade 0 or
        // less it stays hidden, even when the socket frame is shown.
        image.enabled = false;
        if (grade > 0)
        {
            // index is cast to the gem colour type, and the gem data for that colour and grade
            // supplies the icon path.
            EquipGemData gemGrade = DataManager.Instance.RetriveGemData((EquipGemData.GemColorType)index, grade);
            ResourceUtil.AsynLoadObject(this, gemGrade.gemIcon, delegate (UnityEngine.Object texture)
            {
                Texture2D gemTexture = texture as Texture2D;
                var sprite = Sprite.Create(gemTexture, new Rect(0, 0, gemTexture.width, gemTexture.height), new Vector2(0.5f, 0.5f));
                image.sprite = sprite;
                image.enabled = true;
            });
        }
    }
    #endregion

    #region 操作按钮相关
    public void CreateOperateButton(EquipViewType equipViewType, int count)
    {
        // Runs before any button is made for this call, so repeated Init calls rebuild the bar
        // from empty.
        ExtendClass.ClearChild(bottomTran);
        // The warehouse view makes exactly one button, centred in the full bar width. Its command
        // is built here from equipID rather than taken from cmdList, and count is not used.
        if (equipViewType == EquipViewType.WareHouseEquipDetailView)
        {
            //  资源加载
            GameObject operateButtonPrefab = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
            //	计算 UI 的间隔
            float bottomWidth = bottomTran.sizeDelta.x;
            GameObject operateButtonTran = GameObject.Instantiate(operateButtonPrefab);
            UIManager.Instance.ResetUILocalPosition(operateButtonTran, bottomTran);
            RectTransform buttomTrans = operateButtonTran.transform as RectTransform;
            buttomTrans.anchoredPosition = new Vector2(0.5f * bottomWidth, 0);
            // The command text and the label given to CommandInfo are fixed apart from the
            // equipment ID, which is taken from detailMsg.
            string cmd = "fr " + detailMsg.mainEquipMsg.equipID + " 0 1 " + "cfm";
            CommandInfo info = new CommandInfo(cmd, "put");
            operateButtonTran.GetComponent<OperateButton>().Init(info);
        }
        else if (equipViewType == EquipViewType.OnSaleEquipDetailView)
        {
            //  资源加载
            GameObject operateButtonPrefab = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
            //	计算 UI 的间隔
            float bottomWidth = bottomTran.sizeDelta.x / count;
            GameObject operateButtonTran = GameObject.Instantiate(operateButtonPrefab);
            UIManager.Instance.ResetUILocalPosition(operateButtonTran, bottomTran);
            RectTransform buttomTrans = operateButtonTran.transform as RectTransform;
            // Only cmdList[0] gets a button, placed at the centre of the first of count slots. For
            // example, a 600-wide bar with count 3 gives slots of 200 and puts the button at x
            // 100.
            buttomTrans.anchoredPosition = new Vector2(0.5f * bottomWidth, 0);
            operateButtonTran.GetComponent<OperateButton>().Init(detailMsg.cmdList[0]);
        }
        else if (equipViewType == EquipViewType.PrestageEquipDetailView)
        {
            //资源加载
            GameObject operateButtonPrefab = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
            //	计算 UI 的间隔
            float bottomWidth = bottomTran.sizeDelta.x / count;
            // Button i is centred in slot i: with a bar width of 600 and count 3, the slot width
            // is 200 and the buttons sit at x 100, 300 and 500.
            for (int i = 0; i < count; i++)
            {
                GameObject operateButtonTran = GameObject.Instantiate(operateButtonPrefab);
                UIManager.Instance.ResetUILocalPosition(operateButtonTran, bottomTran);
                RectTransform buttomTrans = operateButtonTran.transform as RectTransform;
                buttomTrans.anchoredPosition = new Vector2((i + 0.5f) * bottomWidth, 0);
                // Preview commands come from predetailMsg, while the other views take theirs from
                // detailMsg.
                operateButtonTran.GetComponent<OperateButton>().Init(predetailMsg.cmdList[i]);
            }

        }
        else
        {
            //  资源加载
            GameObject operateButtonPrefab = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
            //	计算 UI 的间隔
            float bottomWidth = bottomTran.sizeDelta.x / count;
            // Same layout as the preview branch, used for all remaining view types, with commands
            // from detailMsg.cmdList; count must not exceed that list's length.
            for (int i = 0; i < count; i++)
            {
                GameObject operateButtonTran = GameObject.Instantiate(operateButtonPrefab);
                UIManager.Instance.ResetUILocalPosition(operateButtonTran, bottomTran);
                RectTransform buttomTrans = operateButtonTran.transform as RectTransform;
                buttomTrans.anchoredPosition = new Vector2((i + 0.5f) * bottomWidth, 0);
                operateButtonTran.GetComponent<OperateButton>().Init(detailMsg.cmdList[i]);
            }
        }

    }

    #endregion
}
