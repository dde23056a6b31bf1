/*
 * Runs the auction centre panel, switching between the auction list and the player's own listings
 * as child views, and keeping the gold, diamond and listing-slot counts on screen. Events arrive
 * through HandleEvent, which passes show, refresh, cancel, money and expansion messages to private
 * handlers. The tab and add buttons, wired in Start, only send requests through proxies; the
 * visible view changes later, when a show event arrives. The CommonShopMsg kept from the last
 * my-auction event is shared state that the refresh, cancel and expansion handlers change to
 * redraw the used/total slot text.
 */
using UnityEngine;
using UnityEngine.UI;

//拍卖中心
public class AuctionCompanyView : MVCBehavior
{
	public const string PrefabPath = "Prefabs/Package/AuctionCompany";

	public AuctionEquipListView auctionView;
	public MyAuctionView myAucView;

	/// <summary>
	/// Latest my-auction message; its currentCount and totalCount are changed in place by later
	/// events, and it is null until the my-auction view has been shown once.
	/// </summary>
	private CommonShopMsg mPackageMsg;

	public Button closeButton;
	public Text goldText;
	public Text diamondText;
	public Button auctionListBtn;
	public Button myAuctionBtn;
	public Image aucImage;
	public Image myAucImage;

	public Button addBtn;
	public Text describe;
	public Text addtxt;

	public Text pmtext;
	public Text myText;

	//标记打开的操作页面类型
	private OperateType markType = OperateType.NONE;
	
	private enum OperateType
	{
		NONE,
		AUCTION_VIEW_TYPE,
		MYAUCTION_VIEW_TYPE,
	}
	
	/// <summary>
	/// Returns true only for the event types listed below and false for any other, which it leaves
	/// alone. GAME_CLOSE_ROLEATTRIVIEW_EVENT also returns this panel to the UI manager.
	/// </summary>
	public override bool HandleEvent (GameEventType eventtype, object data)
	{
		bool isSuc = true;
		switch (eventtype) {
		case GameEventType.GAME_SHOW_AUCTIONLISTVIEW_EVENT:
			ShowAuctionView(data as AuctionShopMsg);
			break;
		case GameEventType.GAME_CLOSE_ROLEATTRIVIEW_EVENT:
			UIManager.Instance.Enqueue(PrefabPath, gameObject);
			break;

		case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
			//金币钻石消息更新
			NotifyMoneyChangeMsg nmcMsg = data as NotifyMoneyChangeMsg;
			diamondText.text = nmcMsg.diamondNumber;
			goldText.text = nmcMsg.goldNumber;
			break;

			//我的拍卖
		case GameEventType.GAME_SHOW_MYAUCTION_SHOP_VIEW:
			ShowMyAuctionView(data as CommonShopMsg);
			break;

		case GameEventType.GAME_REFRESH_ONAUCTIONSHOP_GOODS_EVENT:
			HandleRefreshShopItem(data);
			break;

		case GameEventType.GAME_CANCEL_ONAUCTIONSHOP_GOODS_EVENT:
			HandleRefreshCancelShopItem(data);
			break;
		case GameEventType.GAME_EXPENDWARE_DONE_VIEW_EVENT:
			RefreshTotalCount(data);
            break;
		default:
			isSuc = false;
			break;
		}
		return isSuc;
	}

	/// <summary>
	/// 显示拍卖行商场页面
	/// </summary>
	private void ShowAuctionView(AuctionShopMsg msg)
	{
		ShowChooseButton(AuctionCompanyView.OperateType.AUCTION_VIEW_TYPE);
		// The slot-expansion button belongs only to the my-auction tab.
		addBtn.gameObject.SetActive(false);
		// Three cases: with no list view yet, any active child is pooled and the prefab is loaded,
		// then initialised in the load callback; a hidden one is reshown after the my-auction view
		// is hidden; a visible one is only reinitialised with the new message.
		if (auctionView == null) {

			HiddenOtherChildView();

			UIManager.Instance.LoadUI("Prefabs/Package/AuctionEquipListView", delegate(GameObject ui) {
				UIManager.Instance.ResetUILocalPosition(ui, transform);
				auctionView = ui.GetComponent<AuctionEquipListView>();
				auctionView.Init(msg);
			});
		} else if (!auctionView.gameObject.activeSelf) {
			if (myAucView != null && myAucView.gameObject.activeSelf)
				myAucView.gameObject.SetActive(false);
			auctionView.gameObject.SetActive(true);
			auctionView.Init(msg);
		} else {
			auctionView.Init(msg);
		}
	}
	

	
	/// <summary>
	/// 显示我的拍卖
	/// </summary>
	/// <param name="msg">Message.</param>
	private void ShowMyAuctionView(CommonShopMsg msg)
	{
		mPackageMsg = msg;
		
		ShowChooseButton(AuctionCompanyView.OperateType.MYAUCTION_VIEW_TYPE );
		addBtn.gameObject.SetActive(true);
		describe.text = msg.currentCount + "/" + msg.totalCount;
		// Here HiddenOtherChildView runs inside the load callback, after the prefab arrives,
		// rather than before the load as in ShowAuctionView.
		if (myAucView == null) {
			UIManager.Instance.LoadUI("Prefabs/Package/MyAuctionView", delegate(GameObject ui) {
				HiddenOtherChildView();
				UIManager.Instance.ResetUILocalPosition(ui, transform);
				myAucView = ui.GetComponent<MyAuctionView>();
				myAucView.Init(msg);
			});
		} else if (!myAucView.gameObject.activeSelf) {
			if (auctionView != null && auctionView.gameObject.activeSelf)
				auctionView.gameObject.SetActive(false);
			myAucView.gameObject.SetActive(true);
			myAucView.Init(msg);
		} else {
			myAucView.Init(msg);
		}
	}
	
	/// <summary>
	/// 扩展挂售物品位置
	/// </summary>
	private void ExpendWare()
	{
		SoundManager.Instance.playTouchButtonSound();

	    ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("pmc");
	}
	//扩充背包格子
	private void RefreshTotalCount(object data)
	{
        ExpendWareMsg _msg = data as ExpendWareMsg;
        if (_msg != null)
		{
			// Each expansion message adds five slots, so 8/20 becomes 8/25.
			mPackageMsg.totalCount += 5;//扩充5个物品位置
			describe.text = mPackageMsg.currentCount + "/" + mPackageMsg.totalCount;
		}
	}

	private void HandleRefreshShopItem(object data)
	{
		// Each new listing of the player's raises the used count by one; a bought one only leaves the list.
		if (mPackageMsg != null && data is OnSaleGoodsMsg)
		{
			mPackageMsg.currentCount++;
			describe.text = mPackageMsg.currentCount + "/" + mPackageMsg.totalCount;
		}

		// The list view, if present, gets the same data whether or not it was one of the player's
		// listings.
		if (auctionView != null)
		{
			auctionView.Refresh(data);
		}

	}
	private void HandleRefreshCancelShopItem(object data)
	{
		if (mPackageMsg != null)
		{
			// Cancelling frees one slot; the clamp keeps a count of 0 at 0 instead of showing -1.
			mPackageMsg.currentCount--;
			if (mPackageMsg.currentCount < 0) mPackageMsg.currentCount = 0;
			describe.text = mPackageMsg.currentCount + "/" + mPackageMsg.totalCount;
		}

		if (auctionView != null)
		{
			auctionView.Refresh(data);
		}
	}
	//接收服务器数据
	public void Init(AuctionViewMsg msg)
	{
		// Sets only the money texts; the child views are filled by later show events.
		diamondText.text = msg.diamondNumber;
		goldText.text = msg.goldNumber;
	}


	void Awake()
	{
		// Hidden until the my-auction tab is shown.
		addBtn.gameObject.SetActive(false);
	}
	
	// Use this for initialization
	void Start()
	{
		// The tab buttons only send requests through the proxies; the views change only when
		// HandleEvent later receives a show event.
		closeButton.onClick.AddListener (Close);
		myAuctionBtn.onClick.AddListener (HangSaleAction);
		auctionListBtn.onClick.AddListener (ShowAuctionEquip);
		addBtn.onClick.AddListener (ExpendWare);
		addtxt.text = Localization.Instance ["addtxt"];
		pmtext.text = Localization.Instance ["pmtext"];
		myText.text = Localization.Instance ["mytext"];
	}

	/// <summary>
	/// 操作挂售按钮事件
	/// </summary>
	void HangSaleAction()
	{
		SoundManager.Instance.playTouchButtonSound();

		ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestHangSaleEquip();
	}
	
	/// <summary>
	///  显示拍卖行的物品，获得数据中心的拍卖行物品信息
	/// </summary>
	private void ShowAuctionEquip()
	{
		SoundManager.Instance.playTouchButtonSound();

		ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestAuctionInfo();
	}

	/// <summary>
	/// 点击关闭按钮
	/// </summary>
	private void Close()
	{
		// The my-auction child is hidden before the panel itself is pooled; the list view is left
		// as it is.
		if (myAucView != null)
			myAucView.gameObject.SetActive(false);
		SoundManager.Instance.playTouchButtonSound();
		UIManager.Instance.Enqueue(PrefabPath, gameObject);
	}
	
	/// <summary>
	/// 显示选中按钮的效果
	/// </summary>
	private void ShowChooseButton(OperateType type)
	{
		//记录
		if (type == OperateType.AUCTION_VIEW_TYPE)
			this.markType = type;
		// Both tabs are first reset to clickable, unhighlighted and normal size, so only the
		// chosen one ends up disabled, showing its image and scaled to 1.1; NONE leaves both
		// reset.
		auctionListBtn.enabled = true;
		myAuctionBtn.enabled = true;
		aucImage.enabled = false;
		myAucImage.enabled = false;
		
		auctionListBtn.transform.localScale = Vector3.one;
		myAuctionBtn.transform.localScale = Vector3.one;
		switch (type) {
		case OperateType.AUCTION_VIEW_TYPE:
			auctionListBtn.enabled = false;
			aucImage.enabled = true;
			auctionListBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			break;
		case OperateType.MYAUCTION_VIEW_TYPE:		
			myAuctionBtn.enabled = false;
			myAucImage.enabled = true;
			myAuctionBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			break;
		}
	}
	/// <summary>
	/// 重写激活
	/// </summary>
	protected override void OnEnable()
	{
		// Each time the pooled panel is activated again, the recorded tab is cleared before the
		// base class handles enabling.
		this.markType = OperateType.NONE;
		base.OnEnable();
	}
	
	/// <summary>
	/// 显示选中区域View，隐藏上次选中区域View
	/// </summary>
	private void HiddenOtherChildView()
	{
			// Active child views are returned to the UI manager's pool under their prefab paths
			// and their fields are cleared, so the next show loads a new instance; inactive ones
			// are kept.
			if (auctionView != null && auctionView.gameObject.activeSelf) {
				UIManager.Instance.Enqueue ("Prefabs/Package/AuctionEquipListView", auctionView.gameObject);
				auctionView = null;
			}
			if (myAucView != null && myAucView.gameObject.activeSelf) {
				UIManager.Instance.Enqueue ("Prefabs/Package/MyAuctionView", myAucView.gameObject);

				myAucView = null;
			}
	}
	
	private void HiddenOtherChildView2()
	{
		// Hides active children in place without pooling them or clearing their references.
		if (auctionView != null && auctionView.gameObject.activeSelf) {
			auctionView.gameObject.SetActive (false);
		}
		if (myAucView != null && myAucView.gameObject.activeSelf) {
			myAucView.gameObject.SetActive (false);
		}
	}
	
}
