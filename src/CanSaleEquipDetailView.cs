/*
 * Shows an item's details next to a sell form where the player enters a unit price and a count.
 * Init copies an EquipmentDetailMsg into the texts, loads the icon, grade and gem images
 * asynchronously, and fills the inputs with the item's sell price and a count of 1. The input
 * handlers keep the total and the service fee in step. Sure validates both inputs, sends one of
 * two sell commands chosen by the message type that Init recorded, and returns the view to
 * UIManager, as Close and the close-view event also do. CreateOperateButton lays out one button
 * per command from the stored message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CanSaleEquipDetailView:MVCBehavior 
{
	public const string PrefabPath = "Prefabs/Package/CanSaleEquipDetailView";
	public Button SureButton ;			//确定售卖的按钮
	public Text perPrice;
	public InputField perPriceInput;
	public Text count;
	public InputField countInput;
	public Text packageCount;		//可拥有的数量总额
	public Text prices;
	public Text serviceFee;			//服务费 
	public Button closeButton;

	/// <summary>
	/// Last message shown; Init compares its icon paths with the next message's to skip reloading
	/// unchanged images, and Sure reads the sell price and item ID from it.
	/// </summary>
	private EquipmentDetailMsg detailMsg = null;

	//中间上边的部分
	public Text equipName;
	public Image gradeImage;
	public Image iconImage;
	public Text mainTitleText;			//基础属性
	public Text mainAttriText;
	public Text posDescText;			//佩戴部位
	public Text posDesc;
	public Text durabilityText;			//耐久属性
	public Text durabilityValue;
	public Text priceText;
	public Text priceval;
	public Text levelLimitText;			//等级限制
	public Text levelLimit;
	public Text jobLimitText;			//职业限制
	public Text jobLimit;
	public Text equipBindStateText;		//绑定状态

	//中间下边的部分
	public RectTransform bkTran;
	public RectTransform upTran;
	public RectTransform midTran;
	public RectTransform bottomTran;
	public Text midContentText1;
	public Text midContentText2;
	public Text midContentText3;

	public TextTwoColor twoColor;


	/// <summary>
	/// Recorded by Init from the message ID; Sure uses it to choose between the "fgs" and "aucgs"
	/// commands.
	/// </summary>
	private NetMessageType nType;		//消息类型

	private const int MinHeight = 400;
	private const int MaxHeight = 1200;
	
	//宝石
	public  Image[] gemParents;
	public  Image[] gems;

	public Text feeText;
	public Text priceValue;
	public Text makesure;
	
	private void Awake()
	{
		closeButton.onClick.AddListener(Close);
		perPriceInput.onValueChanged.AddListener(perPriceInputAction);
		countInput.onValueChanged.AddListener(countInputAction);
	}
	
	void Start()
	{
		SureButton.onClick.AddListener(Sure);
		levelLimit.text = Localization.Instance["levelLimit"];
		jobLimit.text = Localization.Instance["jobLimit"];
		posDesc.text = Localization.Instance["posDesc"];
		count.text = Localization.Instance["count"] + ":";
		perPrice.text = Localization.Instance["price"] + ":";
		feeText.text = Localization.Instance["serviceFee"];
		priceValue.text = Localization.Instance["allprices"];
		makesure.text = Localization.Instance["Makesure"];
	}

	//改变单价触发的事件
	void perPriceInputAction(string perPriceinput)
	{
		// Both fields must be non-empty before parsing. The fee is 5% of the total rounded up,
		// with a floor of 5: a total of 30 gives ceil(1.5) = 2, so the fee shows 5, while a total
		// of 1000 gives 50.
		if (perPriceinput  != string.Empty && countInput.text != string.Empty)
		{
			int count  = int.Parse(countInput.text);
			int price = int.Parse(perPriceinput);
			int allPrice = price * count;
			prices.text = allPrice.ToString();
			if (Mathf.CeilToInt(allPrice * 0.05f) < 5)
			{
				serviceFee.text = "5";
			}
			else
			{
				serviceFee.text =  Mathf.CeilToInt(allPrice * 0.05f).ToString();
			}
		}
	}
	
	void countInputAction(string countnput)
	{
		if (countnput !=  string.Empty && perPriceInput.text != string.Empty)
		{
			int count  = int.Parse(countnput);
			int  price = int.Parse(perPriceInput.text);
			// Only a count of exactly 1 gets through; any other count shows a tip in packageCount
			// and returns before the total and fee are updated, leaving the old values on screen.
			// For count 1 the packageCount3 format receives 1 - count, which is 0.
			if (count > 1)
			{
				packageCount.text = Localization.Instance["packageCount1"];
				return;
			}
			else if (count < 1)
			{
				packageCount.text = Localization.Instance["packageCount2"];
				return;
			}
			else
			{
				packageCount.text = (string.Format  (Localization.Instance["packageCount3"],1 - count)).ToString();
			}

			int allPrice = price * count;
			
			prices.text = allPrice.ToString();
			if (Mathf.CeilToInt(allPrice * 0.05f) < 5)
			{
				serviceFee.text = "5";
			}
			else
			{
				serviceFee.text =  Mathf.CeilToInt(allPrice * 0.05f).ToString();
			}
		}
	}
		
	private void Sure()
	{
		SoundManager.Instance.playTouchButtonSound();
		// Checks run in order and each failure shows a tip and returns: an empty count is set to
		// 1, an empty price is restored to the item's sell price, a price of 100000 or more only
		// warns, a price below 1 is restored, and a count other than 1 is reset to 1.
		if (countInput.text == string.Empty)
		{
			ViewUtil.ShowFloatTip(Localization.Instance["packageCount4"]);
			countInput.text = "1";
			return;
		}
		else if (perPriceInput.text == string.Empty)
		{
			ViewUtil.ShowFloatTip(Localization.Instance["packageCount5"]);
			perPriceInput.text = detailMsg.mainEquipMsg.sellDesc;
			return;
		}
		else
		{
			int count = int.Parse(countInput.text);
			int prices = int.Parse(perPriceInput.text);

			if (prices >= 100000)
			{
				ViewUtil.ShowFloatTip(Localization.Instance["prices2"]);
				return;   
			}
			else if (prices < 1)
			{
				ViewUtil.ShowFloatTip(Localization.Instance["prices3"]);
				perPriceInput.text = detailMsg.mainEquipMsg.sellDesc;
				return;
			}
			else if (count > 1)
			{
				ViewUtil.ShowFloatTip(Localization.Instance["packageCount1"]);
				countInput.text = "1";
				return;
			}
			else if (count < 1)
			{
				ViewUtil.ShowFloatTip(Localization.Instance["packageCount2"]);
				countInput.text = "1";
				packageCount.text = Localization.Instance["packageCount2"];
				return;
			}
			else if (count == 1 && prices > 0 && prices < 100000)
			{
				// Prop-goods and equip detail message types send "fgs", every other type sends
				// "aucgs"; both carry the item ID, unit price, count and a trailing "ask".
				if (nType == NetMessageType.LOOK_CANSALE_PROP_DETAIL_GOODS_ID || nType == NetMessageType.LOOK_CANSALE_EQUIP_DETAIL_ID)
				{
					NetManager.Instance.SendBusinessContent("fgs " + detailMsg.mainEquipMsg.equipID + " " + prices.ToString()  + " " + count.ToString() + " " + "ask", true);
				}
				else
				{
					NetManager.Instance.SendBusinessContent("aucgs " + detailMsg.mainEquipMsg.equipID + " " + prices.ToString()  + " " + count.ToString() + " " + "ask", true);
				}
				
				// After sending, the view goes back to UIManager's pool just as Close does.
				UIManager.Instance.Enqueue(CanSaleEquipDetailView.PrefabPath,gameObject);
			}
		}
	}
	
	private void Close()
	{
		SoundManager.Instance.playTouchButtonSound();
		UIManager.Instance.Enqueue(CanSaleEquipDetailView.PrefabPath,gameObject);
	}
	
	public void Init(  EquipmentDetailMsg msg)
	{
		this.nType = msg.MsgID;
		// Each image is reloaded only when there was no previous message or its path changed; it
		// stays hidden until the load callback sets the new sprite, so a stale icon is not shown
		// in the meantime.
		if (detailMsg == null || !detailMsg.mainEquipMsg.iconPath.Equals(msg.mainEquipMsg.iconPath))
		{
			iconImage.enabled = false;

			ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.iconPath, delegate(UnityEngine.Object texture) {

				Texture2D newTexture = texture as Texture2D;

				Sprite ss = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), new Vector2(0.5f, 0.5f));
				iconImage.sprite = ss;
				iconImage.enabled = true;
			});

		}
		
		if (detailMsg == null || !detailMsg.mainEquipMsg.gradIconPath.Equals(msg.mainEquipMsg.gradIconPath))
		{
			gradeImage.enabled = false;

			ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.gradIconPath, delegate(UnityEngine.Object texture) {

				Texture2D newTexture = texture as Texture2D;

				Sprite ss = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), new Vector2(0.5f, 0.5f));
				gradeImage.sprite = ss;
				gradeImage.enabled = true;
			});

			
		}
		
		// Stored only after both path comparisons, which must still see the previous message.
		detailMsg = msg;
		//改变单价
		perPriceInput.text = detailMsg.mainEquipMsg.sellDesc;
		countInput.text = "1";
		NumberStringTranslateUtil.SetNameTwoColor(twoColor, detailMsg.mainEquipMsg.grade);//名字码使用颜色表示
		equipName.text = detailMsg.mainEquipMsg.equipName;

		
		mainTitleText.text = detailMsg.mainEquipMsg.mainAttTitle;
		mainAttriText.text = detailMsg.mainEquipMsg.mainAttNumber;
		posDescText.text = detailMsg.mainEquipMsg.equipPosTitle;
		
		
		durabilityText.text = Localization.Instance["durability"];
		durabilityValue.text =detailMsg.mainEquipMsg.naijiuDesc;
		priceText.text = Localization.Instance["price"];
		priceval.text = detailMsg.mainEquipMsg.sellDesc;

		
		// limitLevel is parsed as an int; a level above the player's colours the text red,
		// otherwise orange (204, 102, 24).
		if (int.Parse(detailMsg.mainEquipMsg.limitLevel) > UserData.Instance.Level)
		{
			levelLimitText.color = Color.red;
		}
		else
		{
			levelLimitText.color = new Color32(204, 102, 24, 255);
		}
		
		levelLimitText.text = detailMsg.mainEquipMsg.limitLevel;
		
		// A job mismatch wraps the job in a red rich-text colour tag rather than setting the Text
		// colour.
		if (detailMsg.mainEquipMsg.limitJob != UserData.Instance.playerHeroInfo.Job)
		{
			jobLimitText.text = string.Format("<color=#FF0000FF>{0}</color>", detailMsg.mainEquipMsg.limitJob);
		}
		else
		{
			jobLimitText.text = detailMsg.mainEquipMsg.limitJob;
		}
		
		equipBindStateText.text = detailMsg.mainEquipMsg.equipBindState;
		
		// When isAuthorState is set, the attribute lines are shown and each is hidden if its text
		// is empty. Otherwise both lines are blanked, and the third line shows the sell price, or
		// the authorSpend cost when that is present, after a localized prefix.
		if (detailMsg.mainEquipMsg.isAuthorState)
		{
			if (detailMsg.mainEquipMsg.basicAttriText1 == string.Empty)
			{
				midContentText1.gameObject.SetActive(false);
			}
			else
			{
				midContentText1.gameObject.SetActive(true);
			}
			
			if (detailMsg.mainEquipMsg.basicAttriText2 == string.Empty)
			{
				midContentText2.gameObject.SetActive(false);
			}
			else
			{
				midContentText2.gameObject.SetActive(true);
			}
			
			midContentText1.text = detailMsg.mainEquipMsg.basicAttriText1;
			midContentText2.text = detailMsg.mainEquipMsg.basicAttriText2;
			midContentText3.text = detailMsg.mainEquipMsg.wholeDesc;
		}   
		else
		{
			if (detailMsg.mainEquipMsg.authorSpend == null)
			{
				midContentText1.text = string.Empty;
				midContentText2.text = string.Empty;
				midContentText3.text = Localization.Instance["goumai_desc"] + string.Format("{0}\n",detailMsg.mainEquipMsg.sellDesc);
			}
			else
			{
				midContentText1.text = string.Empty;
				midContentText2.text = string.Empty;
				midContentText3.text = Localization.Instance["jianding_desc"] + string.Format("{0}\n",detailMsg.mainEquipMsg.authorSpend);
			}
		}   
		
		// Slots 0, 1 and 2 are red, yellow and blue; ShowGem also casts the index to the gem
		// colour type.
		ShowGem(detailMsg.mainEquipMsg.isHaveRedHold,gems[0] , 0,detailMsg.mainEquipMsg.redGrade);
		ShowGem(detailMsg.mainEquipMsg.isHaveYellowHold,gems[1] , 1, detailMsg.mainEquipMsg.yellowGrade);
		ShowGem(detailMsg.mainEquipMsg.isHaveBlueHold,gems[2] , 2,detailMsg.mainEquipMsg.blueGrade);
	}
	
	/// <summary>
	/// Yields one frame before reading the three section heights, then sets the background height
	/// to their sum while keeping its width.
	/// </summary>
	IEnumerator UpdateHeight()
	{
		yield return null;
		float wholeheight = upTran.sizeDelta.y + midTran.sizeDelta.y + bottomTran.sizeDelta.y;
		bkTran.sizeDelta = new Vector2(bkTran.sizeDelta.x, wholeheight);
	}
	
	private void ShowGem(bool isHold,Image image,int index,int grade)
	{
		// The slot frame follows isHold, while the gem icon stays hidden unless the grade is above
		// 0 and its sprite has loaded; the index and grade look up the gem's icon in DataManager.
		gemParents[index].enabled = isHold;
		image.enabled = false;
		if (grade > 0)
		{
			EquipGemData gemData = DataManager.Instance.RetriveGemData((EquipGemData.GemColorType)index,grade);

			ResourceUtil.AsynLoadObject(this, gemData.gemIcon, delegate(UnityEngine.Object texture) {

				Texture2D newTexture = texture as Texture2D;
				Sprite ss = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), new Vector2(0.5f, 0.5f));
				image.sprite = ss;
				image.enabled = true;
			});
		}
	}
	
	// 创建下边的操作按钮
	public void CreateOperateButton()
	{
		// Existing buttons are removed first. The row width is split evenly and each button is
		// centred in its share: a 600-wide row with 3 commands gives 200 per button, centred at
		// 100, 300 and 500.
		bottomTran.ClearChild();
		GameObject buttonPrefab = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
		int num = detailMsg.cmdList.Count;
		float width = bottomTran.rect.width / num;
		for (int i = 0; i < num; i++)
		{
			GameObject button = GameObject.Instantiate(buttonPrefab) as GameObject;
			UIManager.Instance.ResetUILocalPosition(button,bottomTran);
			RectTransform rt = button.transform as RectTransform;
			rt.anchoredPosition = new Vector2((i + 0.5f) * width, 0);
			button.GetComponent<OperateButton>().Init(detailMsg.cmdList[i]);
		}
	}
		
	//处理来着良好自窗口的事件
	public override bool HandleEvent(GameEventType eventtype, object data)
	{
		// Only the close-view event is handled, returning true after pooling the view; every other
		// event returns false.
		bool ret = false;
		switch (eventtype)
		{
		case GameEventType.GAME_CLOSE_VIEW_EVENT:
			UIManager.Instance.Enqueue(CanSaleEquipDetailView.PrefabPath,gameObject);
			ret = true;
			break;
		default:
			break;
		} 
		
		return ret;
	}
}
