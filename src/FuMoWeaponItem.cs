/*
 * Row in a list of weapons for enchanting. UpdateItemView shows the name, level, durability, an
 * optional enchant text and two asynchronously loaded images from a FuMoWeaponInfo. Clicking the
 * row sends that weapon's command through SembleNotifyProxy.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class FuMoWeaponItem : UIMultiScrollIndex
{
    public RectTransform iconbk;
    public RectTransform content;
    public RectTransform fumoDescTextrect;
    public Image iconImage;
    public Image gradeImage;
    public Text nameText;
    public Text level;
    public Text levelValue;
    public Text naijiudu;
    public Text naijiuduValue;
    public Text fumoDescText;
    public Button cellButton;

    FuMoWeaponInfo weaponInfo;

    private void Start()
    {
        cellButton.onClick.AddListener(LookWeapon);
        level.text = Localization.Instance["lv"];
        naijiudu.text = Localization.Instance["durability"];
        // Content takes the cell width left beside the icon background, and the description
        // rectangle gets the same size so it covers the same area.
        content.sizeDelta = new Vector2(transform.GetComponent<RectTransform>().rect.width - iconbk.rect.width, content.sizeDelta.y);
        fumoDescTextrect.sizeDelta = content.sizeDelta;
    }

    void LookWeapon()
    {
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(weaponInfo.command);
    }

    public override void UpdateItemView(object data)
    {
        weaponInfo = (FuMoWeaponInfo)data;
        nameText.text = weaponInfo.weaponName;
        levelValue.text = weaponInfo.weaponLevel;
        naijiuduValue.text = weaponInfo.naijiudu;
        // Only null hides the description; an empty string keeps it visible with no text.
        if (weaponInfo.fumoInfo == null)
        {
            fumoDescText.gameObject.SetActive(false);
        }
        else
        {
            fumoDescText.gameObject.SetActive(true);
            fumoDescText.text = weaponInfo.fumoInfo;
        }
        // Each image stays hidden until its own load callback sets the sprite. A reused row
        // therefore does not keep showing the previous weapon's pictures while the new ones load.
        iconImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, weaponInfo.weaponIcon, (image) =>
        {
            Texture2D _image = image as Texture2D;
            Sprite _sprite = Sprite.Create(_image, new Rect(0, 0, _image.width, _image.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = _sprite;
            iconImage.enabled = true;
        });
        gradeImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, weaponInfo.gradeIcon, (image) =>
        {
            Texture2D _image = image as Texture2D;
            Sprite _sprite = Sprite.Create(_image, new Rect(0, 0, _image.width, _image.height), new Vector2(0.5f, 0.5f));
            gradeImage.sprite = _sprite;
            gradeImage.enabled = true;
        });
    }
}
