/*
 * Displays one shop goods entry in a multi-scroller and counts down its limit time. UpdateItemView
 * stores the info, parses limitTime as seconds, loads icon and grade sprites asynchronously and
 * fills in name, level and price. Start parses limitTime again and starts a once-per-second
 * UpdateTimer, so UpdateItemView must have run before Start or gInfo is null there. Clicking the
 * icon sends the goods' lookCmd.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCityGoodsItem : UIMultiScrollIndex
{
    public Image iconImage;
    public Image gradeImage;
    public Button iconButton;
    public Text nameText;
    public Text lvLimitText;
    public Text priceText;
    public Text timerText;
    public Text timertitle;
    public Text hotSaleText;

    private CityShopGoodsInfo gInfo;
    /// <summary>
    /// Remaining seconds, lowered by one on each UpdateTimer call.
    /// </summary>
    private int timetotal;

    void Start()
    {
        iconButton.onClick.AddListener(LookGoods);
        timetotal = int.Parse(gInfo.limitTime);
        timerText.enabled = false;
        InvokeRepeating("UpdateTimer", 1f, 1f);
        timerText.enabled = true;
        hotSaleText.text = Localization.Instance["hotSaleText"];
        timertitle.text = Localization.Instance["chzhtimer"];
    }

    void LookGoods()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(gInfo.lookCmd);
    }

    public override void UpdateItemView(object data)
    {
        gInfo = (CityShopGoodsInfo)data;
        timetotal = int.Parse(gInfo.limitTime);

        if (!string.IsNullOrEmpty(gInfo.iconPath))
        {
            // The image stays hidden until its texture arrives, so the previous sprite is not
            // shown while loading.
            iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, gInfo.iconPath, (texture) =>
            {
                Texture2D t2D = texture as Texture2D;
                Sprite s = Sprite.Create(t2D, new Rect(0, 0, t2D.width, t2D.height), new Vector2(.5f, .5f));
                iconImage.sprite = s;
                iconImage.enabled = true;

            });
            // The grade icon is loaded only when an icon path exists; with no icon path both
            // images are simply enabled with whatever sprites they hold.
            if (!string.IsNullOrEmpty(gInfo.gradeIcon))
            {
                gradeImage.enabled = false;
                ResourceUtil.AsynLoadObject(this, gInfo.gradeIcon, (texture) =>
                {
                    Texture2D t2D = texture as Texture2D;
                    Sprite s = Sprite.Create(t2D, new Rect(0, 0, t2D.width, t2D.height), new Vector2(.5f, .5f));
                    gradeImage.sprite = s;
                    gradeImage.enabled = true;

                });
            }
        }
        else
        {
            iconImage.enabled = true;
            gradeImage.enabled = true;
        }


        nameText.text = gInfo.name;

        if (!string.IsNullOrEmpty(gInfo.limitLevel))
        {
            lvLimitText.transform.parent.gameObject.SetActive(true);
            this.lvLimitText.text = gInfo.limitLevel.ToString();
        }
        else
        {
            lvLimitText.transform.parent.gameObject.SetActive(false);
        }
        // priceText is optional on the prefab; a missing one is skipped.
        if (priceText != null)
        {
            priceText.text = gInfo.price.ToString();
        }

    }

    private void UpdateTimer()
    {
        timetotal--;
        // Integer division already floors. Example: 3726 becomes 3725, which is 1 hour, 2 minutes,
        // 5 seconds, shown as 01:02:05 with values under 10 padded by a zero.
        int hours = Mathf.FloorToInt(timetotal/3600);
        string sHours = hours < 10 ? "0" + hours : hours.ToString();
        int minutes = Mathf.FloorToInt((timetotal-hours*3600)/60);
        string sMiniutes = minutes < 10 ? "0" + minutes : minutes.ToString();
        int seconds = timetotal-hours*3600 - minutes*60;
        string sSeconds = seconds < 10 ? "0"+seconds : seconds.ToString();
        timerText.text = sHours +":"+sMiniutes+":"+sSeconds;
    }
}
