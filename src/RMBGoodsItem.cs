/*
 * One purchasable diamond pack in the shop. RmbShopCityView sets its id, its pay flag and its
 * object name, which equals a Buydiamond SKU. A click either starts that SKU's purchase or shows a
 * maintenance tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class RMBGoodsItem : MonoBehaviour
{

    /// <summary>
    /// 商品图标
    /// </summary>
    public Image iconImage;
    /// <summary>
    /// 兑换按钮
    /// </summary>
    public Button iconButton;

    /// <summary>
    /// 商品名称
    /// </summary>
    public Text numberText;
    public Text hotSaleText;

    private int waresid;
    private bool canpay;

    /// <summary>
    /// Set by RmbShopCityView.Init as list index plus one, so the values run from 1 to 6.
    /// </summary>
    public int Waresid
    {
        get
        {
            return waresid;
        }

        set
        {
            waresid = value;
        }
    }

    public bool Canpay
    {
        get
        {
            return canpay;
        }

        set
        {
            canpay = value;
        }
    }

    void Start()
    {
        myStart();
    }

    /// <summary>
    /// 商品数据
    /// </summary>
    private RMBGoodsInfo gInfo;

    private string Price = "1000";
    void myStart()
    {
        iconButton.onClick.AddListener(new UnityAction(BuyGoods));
        hotSaleText.text = Localization.Instance["hotSaleText"];//热卖2

    }
    /// <summary>
    /// 兑换商品
    /// </summary>
    void BuyGoods()
    {
        SoundManager.Instance.playTouchButtonSound();
        //Switch 代表要充值的数字 要跟服务器对照商品订单号
        switch (Waresid)
        {
            // Ids 1 to 6 each set a price; any other id leaves Price as it was, which starts as
            // "1000".
            case 1:
                Price = "6";
                break;
            case 2:
                Price = "30";
                break;
            case 3:
                Price = "68";
                break;
            case 4:
                Price = "198";
                break;
            case 5:
                Price = "328";
                break;
            case 6:
                Price = "648";
                break;

        }

        if (Canpay)
        {
            // The object name, such as "zs_3", is the product id, so the purchase depends on
            // RmbShopCityView having renamed the item.
            Buydiamond.Instance.GoogleButtenClick(this.gameObject.name);
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["Can not Pay"]);//商店在维护状态暂无法购买
        }
    }

    /// <summary>
    /// 更新商品图标
    /// </summary>
    /// <param name="data">物品配置数据</param>
    public void UpdateItemView(RMBGoodsInfo data)
    {
        this.gInfo = data;
        if (!string.IsNullOrEmpty(gInfo.goodsIcon))
        {
        }
        numberText.text = gInfo.diamondNumber;

    }

}
