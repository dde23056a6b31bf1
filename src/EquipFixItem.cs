/*
 * Shows one equipment row in a scroll list for repair. UpdateItemView fills level, name,
 * durability and repair cost from a FixCellInfo, and the repair button sends that row's fixCmd
 * through SembleNotifyProxy. The icon, quality frame and gem images load asynchronously, so each
 * image is disabled first and turned on only in its load callback. Rows are reused, so every call
 * resets the gem slots and the button state before it applies the new data.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class EquipFixItem : UIMultiScrollIndex
{
    public RectTransform iconbk;
    public RectTransform content;
    public Image iconImage;
    public Text levelText;
    public Image qualityImage;
    public Text nameText;
    public Text naijiuduText;
    public Text fixSpendText;
    public Button fixButton;
    public Text fixButtonText;
    public Text fixDoneText;

    private FixCellInfo fCellInfo;

    public Text lv;
    public Text durability;

    public TextTwoColor twoColor;

    public Image[] gemParents;
    public Image[] gems;

    private void Start()
    {
        // Content fills the cell width left beside the icon background; for example, a 600-wide
        // cell with a 120-wide icon gives content a width of 480.
        content.sizeDelta = new Vector2(transform.GetComponent<RectTransform>().rect.width - iconbk.rect.width, content.sizeDelta.y);
        fixButton.onClick.AddListener(FixEquip);

        lv.text = Localization.Instance["lv"];
        durability.text = Localization.Instance["durability"];
        fixButtonText.text = Localization.Instance["fixButtonText"];
        fixDoneText.text = Localization.Instance["fixDoneText"];
    }

    void FixEquip()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(fCellInfo.fixCmd);
    }

    public override void UpdateItemView(object data)
    {
        // Clears every gem slot left from the previous row. The loop indexes gems using
        // gemParents' length, so gems needs at least as many entries.
        for (int i = 0;i < gemParents.Length;i++)
        {
            gemParents[i].enabled = false;
            gems[i].enabled = false;
        }

        fCellInfo = (FixCellInfo)data;
        levelText.text = fCellInfo.level;
		nameText.text = fCellInfo.Name;
		NumberStringTranslateUtil.SetNameTwoColor (twoColor, fCellInfo.grade);

		naijiuduText.text = fCellInfo.naijiudu;
        fixSpendText.text = fCellInfo.fixSpend;
        // A cost text of exactly "0" means no repair is needed: the done label replaces the button
        // label and the button stops responding.
        if (fixSpendText.text == "0")
        {
            fixButtonText.enabled = false;
            fixDoneText.enabled = true;
            fixButton.interactable = false;
        }
        else
        {
            fixButtonText.enabled = true;
            fixDoneText.enabled = false;
            fixButton.interactable = true;
        }
        iconImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, fCellInfo.iconPath, (texture) =>
        {
            Texture2D _texture = texture as Texture2D;
            Sprite _image = Sprite.Create(_texture, new Rect(0, 0, _texture.width, _texture.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = _image;
            iconImage.enabled = true;
        });
        qualityImage.enabled = false;

        ResourceUtil.AsynLoadObject(this, fCellInfo.Quality, (image) =>
        {
            Texture2D _image = image as Texture2D;
            Sprite _sprite = Sprite.Create(_image, new Rect(0, 0, _image.width, _image.height), new Vector2(0.5f, 0.5f));
            qualityImage.sprite = _sprite;
            qualityImage.enabled = true;
        });

		if (fCellInfo.gems != null) 
		{
			for (int i = 0; i < fCellInfo.gems.Length; i++) 
			{
				EquipGemData gdata = fCellInfo.gems [i];
				// The gem's colour type, cast to an int, picks the slot, so both arrays need an
				// entry for every colour value. A socket shows its frame even when empty, and the
				// gem image appears only for grade above zero, once its icon loads.
				gemParents [(int)gdata.colorType].enabled = true;
				gems [(int)gdata.colorType].enabled = false;
				if (gdata.grade > 0) 
				{
					ResourceUtil.AsynLoadObject
					(this, gdata.gemIcon, (texture) => {
						Texture2D _texture = texture as Texture2D;
						Sprite _image = Sprite.Create (_texture, new Rect (0, 0, _texture.width, _texture.height),
						new Vector2 (0.5f, 0.5f));
						gems [(int)gdata.colorType].sprite = _image;
						gems [(int)gdata.colorType].enabled = true;
					});
				}
			}
		}
    }
}
