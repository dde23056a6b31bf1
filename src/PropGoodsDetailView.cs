/*
 * An item detail popup with two entry points: Init for inventory or on-sale props, and
 * InitShopGoodsDetailView for shop goods. Both fill the name colour, icons, level requirement,
 * description, count and price. They compute beishu, an integer per-unit price, and rebuild one
 * operate button per command. A count-refresh event calls ReSetgoodValue, which shows the new
 * count and prices it as count times beishu. Closing, by button or by event, returns the object to
 * UIManager's pool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class PropGoodsDetailView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/PropGoodsDetailView";
    public Button closeButton;
    public Image iconImage;
    public Image gradeImage;
    public Text nameText;
    public Text descText;
    public Text levelLimit;
    public Text levelLimitValue;
    public Text goodCount;
    public Text goodValue;
    public Text priceText;
    public Text priceValue;

    public RectTransform bottomTran;
    public RectTransform midTran;
    public RectTransform bkTran;

    public TextTwoColor twoColor;

    private string onsalecount;
    private string onsaleprice;
    private string remain;
    private string prices;
    /// <summary>
    /// Integer per-unit price, so integer division drops any remainder.
    /// </summary>
    int beishu = 1;
    /// <summary>
    /// Caches the localized labels so Init can switch between the on-sale and normal wording.
    /// </summary>
    void Awake()
    {
        levelLimit.text = Localization.Instance["dengji"];
        onsalecount =  Localization.Instance["onsalecount"];
        onsaleprice = Localization.Instance["onsaleprice"];
        remain = Localization.Instance["remain"];
        prices = Localization.Instance["prices"];
    }
    void Start()
    {
        closeButton.onClick.AddListener(Close);
    }

    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    public void Init(PropViewType propViewType,PropDetailMsg msg)
    {
        NumberStringTranslateUtil.SetNameTwoColor(twoColor, msg.grade);
        nameText.text = msg.name;

        // The on-sale view labels the count and price as for sale; any other view type uses the
        // remain and prices labels.
        if (propViewType == PropViewType.OnSalePropGoodsDetailView)
        {
            goodCount.text = onsalecount;
            priceText.text = onsaleprice;
        }
        else
        {
            goodCount.text = remain;
            priceText.text =prices;
        }

        // Both images stay hidden until their own async loads complete, and the two loads may
        // finish in either order.
        iconImage.enabled = false;
        gradeImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, msg.IconPath, (UnityEngine.Object texture) =>
        {
            Texture2D loadpic = texture as Texture2D;
            Sprite loadedSprite = Sprite.Create(loadpic, new Rect(0, 0, loadpic.width, loadpic.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = loadedSprite;
            iconImage.enabled = true;
        });
        ResourceUtil.AsynLoadObject(this, msg.gradeIcon, (UnityEngine.Object texture) =>
        {
            Texture2D loadpic = texture as Texture2D;
            Sprite loadedSprite = Sprite.Create(loadpic, new Rect(0, 0, loadpic.width, loadpic.height), new Vector2(0.5f, 0.5f));
            gradeImage.sprite = loadedSprite;
            gradeImage.enabled = true;
        });

        // A missing level requirement defaults to "1". The value must be numeric for int.Parse.
        if (msg.limitLevel == null)
            msg.limitLevel = "1";
        // Red when the player's level is below the requirement; otherwise a fixed dark colour.
        if (int.Parse(msg.limitLevel) > UserData.Instance.Level)
        {
            levelLimit.color = Color.red;
        }else
        {
            levelLimit.color = new Color32(63, 40, 8, 255);
        }
        levelLimitValue.text = msg.limitLevel;
        descText.text = msg.Desc;
        goodValue.text = msg.count;
        if (msg.sellPrice != null)
        {
            priceText.transform.gameObject.SetActive(true);
            priceValue.text = msg.sellPrice;
        }else
        {
            // With no sell price, priceValue is cleared and the unit price below is 0.
            priceText.transform.gameObject.SetActive(false);
            priceValue.text = string.Empty;
        }
        // For example, sellPrice "300" with count "3" gives beishu 100, and count "4" gives 75
        // because the remainder is dropped.
        beishu = msg.sellPrice != null ? int.Parse(priceValue.text) / int.Parse(goodValue.text) : 0;
        CreateOperateButton(msg.cmdList);
    }

    /// <summary>
    /// For example, with beishu 100 and surpCount 2, the count shows 2 and the price shows "200".
    /// When beishu is 0, the price shows 0.
    /// </summary>
    public void ReSetgoodValue(object data)
    {
        UsePropMsg msg = data as UsePropMsg;
        goodValue.text = msg.surpCount.ToString();
        priceValue.text = (msg.surpCount * beishu).ToString();

    }
    public void InitShopGoodsDetailView(ShopGoodsDetailMsg msg)
    {
        NumberStringTranslateUtil.SetNameTwoColor(twoColor, msg.grade);
        nameText.text = msg.name;
        gradeImage.enabled = false;
        iconImage.enabled = false;
        goodCount.text = remain;
        ResourceUtil.AsynLoadObject(this, msg.gradeIcon, (UnityEngine.Object texture) =>
        {
            Texture2D loadpic = texture as Texture2D;
            Sprite loadedSprite = Sprite.Create(loadpic, new Rect(0, 0, loadpic.width, loadpic.height), new Vector2(0.5f, 0.5f));
            gradeImage.sprite = loadedSprite;
            gradeImage.enabled = true;
        });


        ResourceUtil.AsynLoadObject(this, msg.iconPath, (UnityEngine.Object texture) =>
        {
            Texture2D loadpic = texture as Texture2D;
            Sprite loadedSprite = Sprite.Create(loadpic, new Rect(0, 0, loadpic.width, loadpic.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = loadedSprite;
            iconImage.enabled = true;
        });

        // As in Init, a missing level defaults to "1" before parsing.
        if (msg.levelLimit == null)
            msg.levelLimit = "1";
        if (int.Parse(msg.levelLimit) > UserData.Instance.Level)
        {
            levelLimit.color = Color.red;
        }
        levelLimitValue.text = msg.levelLimit;
        goodValue.text = msg.count;
        descText.text = msg.goodsDesc;
        priceValue.text = msg.price;
        // Same integer per-unit price as in Init, with the same rounding; a count of 0 gives 0.
        int shopCount = int.Parse(goodValue.text);
        beishu = shopCount != 0 ? int.Parse(priceValue.text) / shopCount : 0;
        CreateOperateButton(msg.cmdList);
    }

    /// <summary>
    /// Clears the old buttons, then loads the prefab synchronously once and splits bottomTran's
    /// width evenly. Each button is centred in its slot: a width of 600 with 3 commands gives
    /// itemWidth 200 and x positions 100, 300 and 500. An empty list leaves no buttons.
    /// </summary>
    void CreateOperateButton(List<CommandInfo> cmdList)
    {
        ExtendClass.ClearChild(bottomTran);

        if (cmdList.Count > 0)
        {
            GameObject prefab = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
            int length = cmdList.Count;
            float itemWidth = bottomTran.sizeDelta.x / length;
            for (int i = 0; i < length; ++i)
            {
                GameObject go = GameObject.Instantiate(prefab) as GameObject;
                // Parented under bottomTran first, so the anchored position below is relative to
                // it.
                UIManager.Instance.ResetUILocalPosition(go, bottomTran);
                RectTransform rt = go.transform as RectTransform;
                rt.anchoredPosition = new Vector2((i + 0.5f) * itemWidth, 0);
                go.GetComponent<OperateButton>().Init(cmdList[i]);    
            }
        }
    }

    /// <summary>
    /// Both handled events return true. Close re-pools the view, and the count event updates the
    /// count and price.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool returnvalue = false;
        switch (eventtype)
        {
            case GameEventType.GAME_CLOSE_VIEW_EVENT:
                UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
                returnvalue = true;
                break;
            case GameEventType.GAME_REFRESH_PROPDOODSDETAILVIEW_GOODS_COUNT_EVENT:
                ReSetgoodValue(data);
                returnvalue = true;
                break;
            default:
                break;
        }
        return returnvalue;
    }
    
}
