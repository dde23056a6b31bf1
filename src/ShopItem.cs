/*
 * Draws one scrolling shop cell: its icon, grade frame, colored name, level limit, count and gem
 * slots. Tapping the icon plays a short grow animation and then sends the goods' lookCmd through
 * SembleNotifyProxy. UpdateItemView is called again whenever the scroller reuses the cell, so it
 * resets gem slots and hides images before showing the new goods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : UIMultiScrollIndex
{
	public Image iconImage;

	public Image gradeImage;

	public Button iconButton;

	public Text nameText;

	public Text lvLimitText;

	public Text countText;

	public Image[] gemParents;

	public Image[] gems;

	protected ShopGoods gInfo;

	/// <summary>
	/// Animation progress; the icon's scale is 1 plus this value.
	/// </summary>
	private float value;

	protected void Awake()
	{
		iconButton.onClick.AddListener(delegate
		{
			// StartCoroutine cannot run on an inactive object, so taps on a hidden cell are
			// ignored.
			if (base.gameObject.activeSelf)
			{
				StartCoroutine(buttonAnimation());
			}
		});
	}

	/// <summary>
	/// Grows the scale by 10 × deltaTime each frame until progress reaches 0.5. At 60 fps that is
	/// about three frames, ending near scale 1.5. After that the look command is sent and the scale
	/// is reset.
	/// </summary>
	private IEnumerator buttonAnimation()
	{
		SoundManager.Instance.PickUpGoodsSound();
		value = 0f;
		while (true)
		{
			value += Time.deltaTime * 10f;
			iconButton.transform.localScale = Vector3.one + Vector3.one * value;
			yield return null;
			if (value >= 0.5f)
			{
				break;
			}
		}
		ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(gInfo.lookCmd);
		iconButton.transform.localScale = Vector3.one;
	}

	public override void UpdateItemView(object data)
	{
		// Assumes gems is at least as long as gemParents. Every slot is cleared first, so a reused
		// cell does not keep the previous goods' gems.
		for (int i = 0; i < gemParents.Length; i++)
		{
			gemParents[i].enabled = false;
			gems[i].enabled = false;
		}
		ShopGoods shopGoods = (ShopGoods)data;
		gradeImage.enabled = false;
		// The grade icon is reloaded on every update whenever a path is given; with no path it
		// stays hidden.
		if (!string.IsNullOrEmpty(shopGoods.gradeIcon))
		{
			ResourceUtil.AsynLoadObject(this, shopGoods.gradeIcon, delegate(Object texture)
			{
				Texture2D texture2D2 = texture as Texture2D;
				Sprite sprite2 = Sprite.Create(texture2D2, new Rect(0f, 0f, texture2D2.width, texture2D2.height), new Vector2(0.5f, 0.5f));
				gradeImage.sprite = sprite2;
				gradeImage.enabled = true;
			});
		}
		// Reloads the icon only when the path differs from the goods previously shown here.
		// Otherwise the existing sprites are reused and simply re-enabled.
		if (gInfo == null || string.IsNullOrEmpty(gInfo.iconPath) || !gInfo.iconPath.Equals(shopGoods.iconPath))
		{
			iconImage.enabled = false;
			ResourceUtil.AsynLoadObject(this, shopGoods.iconPath, delegate(Object texture)
			{
				Texture2D texture2D = texture as Texture2D;
				Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
				iconImage.sprite = sprite;
				iconImage.enabled = true;
			});
		}
		else
		{
			iconImage.enabled = true;
			gradeImage.enabled = true;
		}
		gInfo = shopGoods;
		if (gInfo.gradeColorName != null)
		{
			// gradeColorName is used as a format string, with the name substituted at {0}.
			nameText.text = string.Format(gInfo.gradeColorName, gInfo.name);
		}
		else
		{
			nameText.text = string.Format("<color=#c8c4c1>{0}</color>", gInfo.name);
		}
		if (!string.IsNullOrEmpty(gInfo.limitLevel))
		{
			lvLimitText.transform.parent.gameObject.SetActive(true);
			lvLimitText.text = (gInfo.limitLevel).ToString();
		}
		else
		{
			lvLimitText.transform.parent.gameObject.SetActive(false);
		}
		// Some cell prefabs have no count text, so the field may be unassigned.
		if (countText != null)
		{
			if (!string.IsNullOrEmpty(gInfo.number))
			{
				countText.transform.parent.gameObject.SetActive(true);
				countText.text = (gInfo.number).ToString();
			}
			else
			{
				countText.transform.parent.gameObject.SetActive(false);
			}
		}
		if (shopGoods.gems != null)
		{
			Debug.Log("info.gems != null " + Index);
			for (int j = 0; j < shopGoods.gems.Length; j++)
			{
				EquipGemData equipGemData = shopGoods.gems[j];
				Debug.Log("gdata.colorType" + equipGemData.colorType);
				// colorType picks the slot in both arrays. The slot background shows for every
				// gem, but the gem image only when grade is above 0.
				gemParents[(int)equipGemData.colorType].enabled = true;
				if (equipGemData.grade > 0)
				{
					Debug.Log("gdata.grade > 0");
					gems[(int)equipGemData.colorType].enabled = true;
				}
			}
		}
	}
}
