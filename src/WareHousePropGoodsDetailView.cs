/*
 * Detail popup for a prop in the package that lets the player choose how many to put, and then
 * sends that request to the server. Init fills the texts and images and sets the count input to 1.
 * The input listener keeps a 'remaining' hint in step with the typed amount, and Sure checks the
 * amount against detailMsg.count before sending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class WareHousePropGoodsDetailView : MVCBehavior
{
	public const string PrefabPath = "Prefabs/Package/WareHousePropGoodsDetailView";

	public PropDetailMsg detailMsg;

	public Button closeButton;

	public Image iconImage;

	public Image gradeImage;

	public Text nameText;

	public Text descText;

	public Text levelLimit;

	public Text goodCount;

	public Text sellPrice;

	public RectTransform bottomTran;

	public RectTransform midTran;

	public RectTransform bkTran;

	public Button SureButton;

	public Text count;

	public InputField countInput;

	public Text packageCount;

	public TextTwoColor twoColor;

	private void Start()
	{
		SureButton.onClick.AddListener(Sure);
		closeButton.onClick.AddListener(Close);
		countInput.onValueChanged.AddListener(countInputAction);
		count.text = Localization.Instance["count"] + ":";
		SureButton.GetComponentInChildren<Text>().text = Localization.Instance["put"];
	}

	/// <summary>
	/// Empty input shows the full count as remaining. Text that is not a number, or is negative,
	/// leaves the hint unchanged. For example, with count 10 and input 3 the hint shows 7, while
	/// input 12 shows the over-limit message.
	/// </summary>
	private void countInputAction(string countnput)
	{
		if (countnput != string.Empty)
		{
			int num;
			if (!int.TryParse(countnput, out num) || num < 0)
			{
				return;
			}
			if (num > int.Parse(detailMsg.count))
			{
				packageCount.text = Localization.Instance["packageCount1"];
			}
			else
			{
				packageCount.text = string.Format(Localization.Instance["packageCount3"], (int.Parse(detailMsg.count) - num).ToString());
			}
		}
		else
		{
			packageCount.text = string.Format(Localization.Instance["packageCount3"], int.Parse(detailMsg.count).ToString());
		}
	}

	private void Sure()
	{
		SoundManager.Instance.playTouchButtonSound();
		int num = 0;
		int result;
		// Amounts below 1 or above the held count show a tip and reset the input to 1. Non-numeric
		// input shows a different tip.
		if (countInput.text != null && int.TryParse(countInput.text, out result))
		{
			if (result < 1)
			{
				ViewUtil.ShowFloatTip(Localization.Instance["packageCount2"]);
				countInput.text = "1";
			}
			else if (result > int.Parse(detailMsg.count))
			{
				ViewUtil.ShowFloatTip(Localization.Instance["packageCount1"]);
				countInput.text = "1";
			}
			else if (result <= int.Parse(detailMsg.count) && result > 0)
			{
				// Sends "fr", the prop ID, the constant 0 held in num, the amount and "cfm" as one
				// space-separated string, then closes the popup.
				NetManager.Instance.SendBusinessContent("fr " + detailMsg.propID + " " + num + " " + result + " cfm", true);
				UIManager.Instance.Enqueue(PrefabPath, base.gameObject);
			}
		}
		else
		{
			ViewUtil.ShowFloatTip(Localization.Instance["packageCount4"]);
		}
	}

	private void Close()
	{
		SoundManager.Instance.playTouchButtonSound();
		UIManager.Instance.Enqueue(PrefabPath, base.gameObject);
	}

	public void Init(PropDetailMsg msg)
	{
		iconImage.enabled = false;
		gradeImage.enabled = false;
		detailMsg = msg;
		// The input starts at 1, so the remaining hint starts at count minus 1.
		countInput.text = "1";
		packageCount.text = string.Format(Localization.Instance["packageCount3"], (int.Parse(detailMsg.count) - 1).ToString());
		ResourceUtil.AsynLoadObject(this, detailMsg.IconPath, delegate(Object texture)
		{
			Texture2D texture2D = texture as Texture2D;
			Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
			iconImage.sprite = sprite;
			iconImage.enabled = true;
		});
		ResourceUtil.AsynLoadObject(this, detailMsg.gradeIcon, delegate(Object texture)
		{
			Texture2D texture2D2 = texture as Texture2D;
			Sprite sprite2 = Sprite.Create(texture2D2, new Rect(0f, 0f, texture2D2.width, texture2D2.height), new Vector2(0.5f, 0.5f));
			gradeImage.sprite = sprite2;
			gradeImage.enabled = true;
		});
		// A missing level limit is treated as "1" so that int.Parse below does not receive null.
		if (detailMsg.limitLevel == null)
		{
			detailMsg.limitLevel = "1";
		}
		if (int.Parse(detailMsg.limitLevel) > UserData.Instance.Level)
		{
			levelLimit.color = Color.red;
		}
		levelLimit.text = Localization.Instance["dengji"] + detailMsg.limitLevel;
		NumberStringTranslateUtil.SetNameTwoColor(twoColor, msg.grade);
		nameText.text = detailMsg.name;
		descText.text = detailMsg.Desc;
		goodCount.text = Localization.Instance["remain"] + detailMsg.count;
		// The price line is hidden when the message has no sell price.
		if (detailMsg.sellPrice != null)
		{
			sellPrice.text = Localization.Instance["prices"] + detailMsg.sellPrice;
			sellPrice.transform.gameObject.SetActive(true);
		}
		else
		{
			sellPrice.transform.gameObject.SetActive(false);
		}
	}

	private IEnumerator UpdateHeight()
	{
		yield return null;
		float wholeheight = 400f + midTran.sizeDelta.y + bottomTran.sizeDelta.y;
		bkTran.sizeDelta = new Vector2(bkTran.sizeDelta.x, wholeheight);
	}

	/// <summary>
	/// Handles only the close-view event and returns true for it.
	/// </summary>
	public override bool HandleEvent(GameEventType eventtype, object data)
	{
		bool result = false;
		switch (eventtype)
		{
		case GameEventType.GAME_CLOSE_VIEW_EVENT:
			UIManager.Instance.Enqueue(PrefabPath, base.gameObject);
			result = true;
			break;
		}
		return result;
	}
}
