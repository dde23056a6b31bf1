/*
 * Shows one gold-for-diamonds offer and, when tapped, sends that offer's command string through
 * SembleNotifyProxy. UpdateItemView must run before a tap, because BuyGoods reads the stored
 * gInfo.
 */
using UnityEngine;
using UnityEngine.UI;


public class DiamondExchangeItem : MonoBehaviour
{
    public Image iconImage;
    public Button iconButton;
    public Text glodNumberText;
    public Text priceText;
    public Text hotSaleText;

    ExchangeGoldInfo gInfo;
    void Start()
    {
        iconButton.onClick.AddListener(BuyGoods);
        hotSaleText.text = Localization.Instance["hotSaleText"];
    }
    void BuyGoods()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(gInfo.command);
    }
    public void UpdateItemView(ExchangeGoldInfo data)
    {
        // The info is kept so that BuyGoods can send its command later.
        gInfo = data;
        glodNumberText.text = gInfo.goldNumber;
        priceText.text = gInfo.price;
    }
}
