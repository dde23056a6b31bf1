/*
 * Shows a weapon list in a scroller along with gold, diamond and a scroll item's name, description
 * and icon, all taken from one FuMoWeaponListMsg. Closing, by button or by the close-view event,
 * goes through ClosePanel.
 */
using UnityEngine.UI;
using UnityEngine;

public class ShowFuMoWeaponListView : MVCBehavior
{
	public const string PrefabPath = "Prefabs/Package/ShowFuMoWeaponListView";

	public Text Title;

	public Text goldUIText;

	public Text diamondUIText;

	public UIMultiScroller weaponScroller;

	public Image juanzhouIcon;

	public Text nameText;

	public Text descText;

	public Button closeButton;

	private void Awake()
	{
		closeButton.onClick.AddListener(ClosePanel);
		Title.text = Localization.Instance["bookTxt"];
	}

	private void ClosePanel()
	{
		UIManager.Instance.Enqueue(PrefabPath, base.gameObject);
	}

	public void Init(FuMoWeaponListMsg msg)
	{
		// Clears the scroller and sets DataCount before Init, so the scroller builds the right
		// number of cells before the items are filled in.
		weaponScroller.Clear();
		weaponScroller.DataCount = msg.weaponList.Count;
		weaponScroller.Init();
		weaponScroller.UpdateListItem(msg.weaponList);
		goldUIText.text = msg.goldNumber;
		diamondUIText.text = msg.diamondNumber;
		nameText.text = msg.juzhouName;
		descText.text = msg.juzhouDesc;
		// The icon stays hidden until the texture loaded from juzhouID arrives.
		juanzhouIcon.enabled = false;
		ResourceUtil.AsynLoadObject(this, msg.juzhouID, delegate(Object image)
		{
			Texture2D texture2D = image as Texture2D;
			Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
			juanzhouIcon.sprite = sprite;
			juanzhouIcon.enabled = true;
		});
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
			ClosePanel();
			result = true;
			break;
		}
		return result;
	}
}
