/*
 * Shows the full details of one equipment item in a popup that resizes to fit its description.
 * Init fills the texts, loads the icon and grade images asynchronously, rebuilds one operate
 * button per command in the message, then sets the panel heights. The last message is kept in
 * detailMsg so that a later Init can skip reloading images whose paths have not changed. Closing,
 * by button or by the close-view event, passes this game object to UIManager.Enqueue under
 * PrefabPath.
 */
using UnityEngine.UI;
using UnityEngine;

public class ShopEquipDetailView : MVCBehavior
{
	public const string PrefabPath = "Prefabs/Package/ShopEquipDetailView";

	public Button closeButton;

	/// <summary>
	/// Message from the previous Init; null until the first call, which forces both images to load.
	/// </summary>
	private EquipmentDetailMsg detailMsg;

	public Text equipName;

	public Image gradeImage;

	public Image iconImage;

	public Text mainTitleText;

	public Text mainAttriText;

	public Text posDescText;

	public Text durabilityText;

	public Text levelLimitText;

	public Text jobLimitText;

	public Text equipBindStateText;

	public RectTransform bkTran;

	public RectTransform upTran;

	public RectTransform midTran;

	public RectTransform midParentTran;

	public RectTransform bottomTran;

	public Text midContentText;

	private const int MinHeight = 400;

	private const int MaxHeight = 1200;

	private void Awake()
	{
		closeButton.onClick.AddListener(Close);
	}

	private void Close()
	{
		SoundManager.Instance.playTouchButtonSound();
		UIManager.Instance.Enqueue(PrefabPath, gameObject);
	}

	public void Init(EquipmentDetailMsg msg)
	{
		// Compares against the previous message's path, so this check must run before detailMsg is
		// replaced below.
		if (detailMsg == null || !detailMsg.mainEquipMsg.iconPath.Equals(msg.mainEquipMsg.iconPath))
		{
			// The icon stays hidden until the texture arrives, so the old sprite is not shown
			// beside new text.
			iconImage.enabled = false;
			ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.iconPath, delegate(Object texture)
			{
				Texture2D texture2D = texture as Texture2D;
				Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
				iconImage.sprite = sprite;
				iconImage.enabled = true;
			});
		}
		if (detailMsg == null || !detailMsg.mainEquipMsg.gradIconPath.Equals(msg.mainEquipMsg.gradIconPath))
		{
			gradeImage.enabled = false;
			ResourceUtil.AsynLoadObject(this, msg.mainEquipMsg.gradIconPath, delegate(Object texture)
			{
				Texture2D texture2D2 = texture as Texture2D;
				Sprite sprite2 = Sprite.Create(texture2D2, new Rect(0f, 0f, texture2D2.width, texture2D2.height), new Vector2(0.5f, 0.5f));
				gradeImage.sprite = sprite2;
				gradeImage.enabled = true;
			});
		}
		detailMsg = msg;
		equipName.text = detailMsg.mainEquipMsg.equipName;
		mainTitleText.text = detailMsg.mainEquipMsg.mainAttTitle;
		mainAttriText.text = detailMsg.mainEquipMsg.mainAttNumber;
		posDescText.text = detailMsg.mainEquipMsg.equipPosTitle;
		durabilityText.text = Localization.Instance["durability"] + detailMsg.mainEquipMsg.naijiuDesc;
		// int.Parse throws if limitLevel is not an integer string. The text turns red when the
		// required level is above the player's level, and orange otherwise.
		if (int.Parse(detailMsg.mainEquipMsg.limitLevel) > UserData.Instance.Level)
		{
			levelLimitText.color = Color.red;
		}
		else
		{
			levelLimitText.color = new Color32(204, 102, 24, byte.MaxValue);
		}
		levelLimitText.text = detailMsg.mainEquipMsg.limitLevel;
		jobLimitText.text = detailMsg.mainEquipMsg.limitJob;
		equipBindStateText.text = detailMsg.mainEquipMsg.equipBindState;
		// When isAuthorState is false, the full description is replaced by a localized prompt
		// followed by authorSpend.
		if (detailMsg.mainEquipMsg.isAuthorState)
		{
			midContentText.text = detailMsg.mainEquipMsg.wholeDesc;
		}
		else
		{
			midContentText.text = Localization.Instance["jianding_desc"] + detailMsg.mainEquipMsg.authorSpend;
		}
		// Buttons are built before the heights are measured, and all sizing below uses
		// bottomTran's current height.
		CreateOperateButton();
		// Clamps the description height to 400–1200. For example, 1500 becomes 1200 and 250
		// becomes 400. The background then becomes the top height plus this value plus the bottom
		// height.
		float num = (midContentText.transform as RectTransform).sizeDelta.y;
		if (num > 1200f)
		{
			num = 1200f;
		}
		else if (num < 400f)
		{
			num = 400f;
		}
		midTran.sizeDelta = new Vector2(midTran.sizeDelta.x, num);
		float y = upTran.sizeDelta.y + num + bottomTran.sizeDelta.y;
		bkTran.sizeDelta = new Vector2(bkTran.sizeDelta.x, y);
	}

	/// <summary>
	/// Splits bottomTran's width into equal slots, one per command, and centers each button in its
	/// slot. For example, a width of 600 with 3 commands gives centers at 100, 300 and 500.
	/// </summary>
	private void CreateOperateButton()
	{
		// Removes the buttons from the previous Init, so repeated calls do not stack them.
		bottomTran.ClearChild();
		GameObject gameObject = ResourceUtil.SyncLoadObject("Prefabs/Package/OperateButton") as GameObject;
		int count = detailMsg.cmdList.Count;
		float num = bottomTran.sizeDelta.x / count;
		for (int i = 0; i < count; i++)
		{
			GameObject gameObject2 = Object.Instantiate(gameObject);
			UIManager.Instance.ResetUILocalPosition(gameObject2, bottomTran);
			RectTransform rectTransform = gameObject2.transform as RectTransform;
			rectTransform.anchoredPosition = new Vector2((i + 0.5f) * num, 0f);
			gameObject2.GetComponent<OperateButton>().Init(detailMsg.cmdList[i]);
		}
	}

	/// <summary>
	/// Returns true only for the close-view event; every other event reports unhandled.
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
