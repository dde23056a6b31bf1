/*
 * Shows a sell-listing form for one item from a PropDetailMsg and sends the listing request to the
 * server. Init fills the labels and icons and sets the default inputs: count 1 and the item's sell
 * price as the unit price. The two input listeners then recompute total and fee as the user types.
 * Sure validates both inputs and sends an "fgs" or an "aucgs" command, chosen by the message ID
 * saved in nType. Close, Sure and the close-view game event all hand the object back through
 * UIManager.Enqueue with PrefabPath. Init must run before Sure or the listeners, since they read
 * detailMsg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CanSalePropGoodsDetailView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/CanSalePropGoodsDetailView";

    //点击详情按钮时从服务器传过来的消息
    public PropDetailMsg detailMsg;
    public Button closeButton;

    public Image iconImage;
    public Image gradeImage;
    public Text nameText;
    public Text descText;
    public Text levelLimit;
    public Text levelLimitValue;
    public Text goodCount;
    public Text goodCountValue;
    public Text sellPrice;
    public Text sellPriceValue;

    public RectTransform bottomTran;
    public RectTransform midTran;
    public RectTransform bkTran;

    public Button SureButton;

    public Text perPrice;
    public InputField perPriceInput;

    public Text count;
    public InputField countInput;

    public Text packageCount;

    public Text prices;
    public Text serviceFee;
    public Text feeText;
    public Text priceValue;
    public Text makesure;

    public TextTwoColor twoColor;

    /// <summary>
    /// Message ID of the PropDetailMsg given to Init; Sure uses it to pick which listing command to
    /// send.
    /// </summary>
    NetMessageType nType;


    void Start()
    {
        perPriceInput.onValueChanged.AddListener(perPriceInputAction);
        countInput.onValueChanged.AddListener(countInputAction);

        SureButton.onClick.AddListener(Sure);
        closeButton.onClick.AddListener(Close);

        count.text = Localization.Instance["count"] + ":";
        perPrice.text= Localization.Instance["price"] + ":";
        feeText.text = Localization.Instance["serviceFee"];
        priceValue.text = Localization.Instance["allprices"];
        makesure.text= Localization.Instance["Makesure"];
        levelLimit.text = Localization.Instance["dengji"];
        goodCount.text= Localization.Instance["remain"];
        sellPrice.text = Localization.Instance["prices"];
    }

    //单价设置框监听
    void perPriceInputAction(string perPriceinput)
    {
        // Runs only when both fields hold text; the total is unit price times count, and the fee
        // is 5% of the total rounded up with a floor of 5. Example: price 30 and count 3 give
        // total 90 and fee ceil(4.5) = 5; price 200 and count 1 give total 200 and fee 10.
        if (!perPriceinput.Equals(string.Empty) && !countInput.text.Equals(string.Empty))
        {
            int count = int.Parse(countInput.text);
            int perPricess = int.Parse(perPriceinput);
            int allprice = perPricess * count;
            prices.text = allprice.ToString();
            int priceFee = Mathf.CeilToInt(allprice*0.05f);
            if (priceFee < 5)
            {
                serviceFee.text = "5";
            }
            else
            {
                serviceFee.text = priceFee.ToString();
            }
        }
    }

    //数量input框监听
    void countInputAction(string countnput)
    {
        if (!countnput.Equals(string.Empty) && !perPriceInput.text.Equals(string.Empty))
        {
            int count = int.Parse(countnput);
            int perPricess = int.Parse(perPriceInput.text);

            // A count above the stock in detailMsg.count, or a negative one, leaves the
            // remaining-stock, total and fee texts as they were; Sure rejects such counts
            // separately.
            if (count > int.Parse(detailMsg.count)||count<0)
            {
                return;
            }
            // Remaining stock after this sale; 12 owned with 5 entered shows 7.
            packageCount.text = string.Format(Localization.Instance["packageCount3"], (int.Parse(detailMsg.count)-count));

            int allprice = perPricess * count;
            prices.text = Localization.Instance["allprices"] + allprice.ToString();
            int priceFee = Mathf.CeilToInt(allprice*0.05f);
            if (priceFee < 5)
            {
                serviceFee.text = "5";
            }
            else
            {
                serviceFee.text = priceFee.ToString();
            }
        }
    }

    //点击确认出售按钮
    void Sure()
    {
        
        SoundManager.Instance.playTouchButtonSound();
        // Checks run in this order, and each failure shows a tip and returns without sending. Most
        // failures also reset the offending field, count to "1" and price to the item's sell
        // price; the too-high-total case leaves both fields unchanged.
        if (countInput.text.Equals(string.Empty))
        {
            ViewUtil.ShowFloatTip(Localization.Instance["packageCount4"]);
            countInput.text = "1";
            return;
        }

        if (perPriceInput.text.Equals(string.Empty))
        {
            ViewUtil.ShowFloatTip(Localization.Instance["packageCount5"]);
            perPriceInput.text = detailMsg.sellPrice;
            return;
        }

        int count = int.Parse(countInput.text);

        int perPricess = int.Parse(perPriceInput.text);

        if (count < 1)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["packageCount2"]);
            countInput.text = "1";
            return;
        }

        if (count > int.Parse(detailMsg.count))
        {
            ViewUtil.ShowFloatTip(Localization.Instance["packageCount1"]);
            countInput.text = "1";
            return;
        }
        if (perPricess < 1)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["prices3"]);
            perPriceInput.text = detailMsg.sellPrice;
            return;
        }
        // Totals of 100000 or more are refused: count 10 at price 10000 gives 100000 and fails,
        // while price 9999 gives 99990 and passes.
        if(count*perPricess>=100000)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["prices2"]);
            return;
        }
        if (count <= int.Parse(detailMsg.count)&&perPricess>0&&count*perPricess<100000)
        {
            // Messages from the prop or equip can-sale detail lookups are listed with "fgs", and
            // any other message ID uses "aucgs". Both commands carry item ID, unit price, count
            // and a trailing "ask", separated by spaces.
            if (nType == NetMessageType.LOOK_CANSALE_PROP_DETAIL_GOODS_ID|| nType == NetMessageType.LOOK_CANSALE_EQUIP_DETAIL_ID)
            {
                NetManager.Instance.SendBusinessContent("fgs " + detailMsg.propID + " " + perPricess.ToString() + " " + count.ToString() + " ask", true);
            }
            else
            {
                NetManager.Instance.SendBusinessContent("aucgs " + detailMsg.propID + " " + perPricess.ToString() + " " + count.ToString() + " ask", true);
            }
            // The view is handed back only after a request was sent, so any failed check keeps it
            // open.
            UIManager.Instance.Enqueue(PrefabPath, gameObject);
        }

    }

    //关闭界面
    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    //初始化
    public void Init(PropDetailMsg msg)
    {
        // nType and detailMsg are kept for Sure and the input listeners.
        nType = msg.MsgID;
        // Both images stay hidden until their textures finish loading in the callbacks below.
        iconImage.enabled = false;
        gradeImage.enabled = false;
        detailMsg = msg;

        //设置不同框的内容
        perPriceInput.text = detailMsg.sellPrice;
        // With the count fixed at 1 the total equals the unit price, so the fee comes from the
        // sell price alone; 150 gives ceil(7.5) = 8.
        countInput.text = "1";
        // A null sellPrice is treated as 0 here; it is checked again further down.
        int sellPricenum = detailMsg.sellPrice != null ? int.Parse(detailMsg.sellPrice) : 0;
        int allprice = sellPricenum;
        prices.text = allprice.ToString();
        int priceFee = Mathf.CeilToInt(allprice*0.05f);
        if (priceFee < 5)
        {
            serviceFee.text = "5";
        }
        else
        {
            serviceFee.text = priceFee.ToString();
        }

        // Each callback casts the loaded object to Texture2D and wraps the whole texture in a
        // sprite with a centered pivot.
        ResourceUtil.AsynLoadObject(this, detailMsg.IconPath, (Object texture) =>
        {
            Texture2D tempImg = texture as Texture2D;
            Sprite icon = Sprite.Create(tempImg, new Rect(0, 0, tempImg.width, tempImg.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = icon;
            iconImage.enabled = true;
        });

        ResourceUtil.AsynLoadObject(this, detailMsg.gradeIcon, (Object texture) =>
        {
            Texture2D tempImg = texture as Texture2D;
            Sprite icon = Sprite.Create(tempImg, new Rect(0, 0, tempImg.width, tempImg.height), new Vector2(0.5f, 0.5f));
            gradeImage.sprite = icon;
            gradeImage.enabled = true;
        });

        // A missing level limit is written back into detailMsg as "1", so the parse below and the
        // shown value both use it. The label turns red when the limit is above the player's level.
        if (detailMsg.limitLevel == null)
        {
            detailMsg.limitLevel = "1";
        }
        if (int.Parse(detailMsg.limitLevel) > UserData.Instance.Level)
        {
            levelLimit.color = Color.red;
        }
        else
        {
            levelLimit.color = new Color32(63, 40, 8, 255);
        }
        levelLimitValue.text = detailMsg.limitLevel;

        NumberStringTranslateUtil.SetNameTwoColor(twoColor,msg.grade);
        nameText.text = detailMsg.name;
        descText.text = detailMsg.Desc;

        goodCountValue.text = detailMsg.count;
        // The sell-price row is shown only when the message carries a price.
        if (detailMsg.sellPrice != null)
        {
            sellPrice.transform.gameObject.SetActive(true);
            sellPriceValue.text = detailMsg.sellPrice;
        }
        else
        {
            sellPrice.transform.gameObject.SetActive(false);
        }
        // Remaining stock matches the default count of 1; 12 owned shows 11.
        packageCount.text = string.Format(Localization.Instance["packageCount3"], (int.Parse(detailMsg.count)-1));
    }

    /// <summary>
    /// Waits one frame so midTran and bottomTran report their new sizes. It then sets the
    /// background height to 400 plus both heights; 200 and 80 give 680.
    /// </summary>
    IEnumerator UpdateHeight()
    {
        yield return null;
        float wholeheight = 400 + midTran.sizeDelta.y + bottomTran.sizeDelta.y;
        bkTran.sizeDelta = new Vector2(bkTran.sizeDelta.x, wholeheight);
    }

    void CreateOperateButton()
    {
        // Old buttons are removed first, then one OperateButton per command is spread evenly. Each
        // slot is width / count wide, and button i is centered at (i + 0.5) slots. With width 300
        // and three commands the centers are at 50, 150 and 250.
        bottomTran.ClearChild();
        if (detailMsg.cmdList.Count > 0)
        {
            GameObject tempPrefab = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
            int num = detailMsg.cmdList.Count;
            float each = (bottomTran.sizeDelta.x) / num;
            for (int i = 0; i < num; i++)
            {
                GameObject go = GameObject.Instantiate(tempPrefab);
                UIManager.Instance.ResetUILocalPosition(go, bottomTran);
                RectTransform rt = go.transform as RectTransform;
                rt.anchoredPosition = new Vector2((i + 0.5f) * each, 0);
                go.GetComponent<OperateButton>().Init(detailMsg.cmdList[i]);
            }
        }
    }

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Only the close-view event is consumed; every other event returns false.
        bool retVal = false;
        switch (eventtype)
        {
            case GameEventType.GAME_CLOSE_VIEW_EVENT:
                {
                    UIManager.Instance.Enqueue(PrefabPath, gameObject);
                    retVal = true;
                    break;
                }
        }
        return retVal;
    }
}
