/*
 * Shows one medal entry in the prestige shop view with a count, name, icon and highlight. Clicking
 * sends the entry's command when it has one and makes this the only highlighted entry in the view.
 * Enabling the object asks the view to refresh its items.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrestageGoldItem : MonoBehaviour {

    public Text countText;
    public Image heighImage;
    public Image iconImage;
    public Button iconButton;
    private PrestageGoldInfo goldInfo;
    public PrestageShopView prestageShopView;

    public Text medalName;
    void Awake()
    {
        iconButton.onClick.AddListener(delegate { TouchIcon(); });
    }

    public void TouchIcon()
    {
        if (!string.IsNullOrEmpty(goldInfo.command))
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(goldInfo.command);
        }

        SingleSelectButton();
    }

    private void SingleSelectButton()
    {
        // Every entry of the view, this one included, is un-highlighted and made clickable, and
        // then this entry is highlighted and its button disabled.
        foreach (var temp in prestageShopView.goldItems)
        {
            temp.Hidden();
        }

        heighImage.enabled = true;
        iconButton.enabled = false;
    }

    private void Hidden()
    {
        heighImage.enabled = false;
        iconButton.enabled = true;
    }

    void OnEnable()
    {
        //动态刷新
        prestageShopView.ShowGoldItem();
    }

    public void Init(PrestageGoldInfo info)
    {
        goldInfo = info;
        countText.text = info.number;
        // The name and icon load only while the icon is hidden; once a load completes, later calls
        // just update the count.
        if (!iconImage.enabled)
        {
            PrestageGoldData data = DataManager.Instance.RetrivePrestageGoldData(info.goldID);
            medalName.text = data.name;
            ResourceUtil.AsynLoadObject(this, data.icon, texture =>
            {
                Texture2D tex = texture as Texture2D;
                Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5F, 0.5F));
                iconImage.sprite = sp;
                iconImage.enabled = true;
            });
        }
    }
}
