/*
 * Shows auction listings in pages of 24 inside a multi-scroller, with five category buttons that
 * each play a click sound, highlight themselves and send a category request to the server. Init
 * stores the received AuctionShopMsg, works out the page count and draws page 1. The next and
 * previous buttons then step a shared static page counter and call Show, which copies that page's
 * slice out of the stored list. Refresh pushes the current page list to the scroller again,
 * rebuilding it only when the item count changed. The role-attribute close event hands the object
 * back to UIManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AuctionEquipListView : MVCBehavior 
{
	public const string PrefabPath = "Prefabs/Package/AuctionEquipListView";
	public UIMultiScroller multiScroller;      
	/// <summary>
	/// Set by Init and read by Show, so Show must not run before Init has supplied a message.
	/// </summary>
	private AuctionShopMsg mCurrentMsg;        
	public Button equipBtn;
	public Button weaponBtn;
	public Button propBtn;
	public Button gemBtn;
	public Button scrollBtn;

	public Button nextPageBtn;			//下一页按钮
	public Button lastPageBtn;			//上一页按钮
	public Text CurrPage;				//当前页数

	public bool isHave;
	public Text weaptxt;
	public Text equipTxt;
	public Text goodsTxt;
	public Text gemTxt;	
	public Text bookTxt;
	
	enum EquipType
	{
		EQUIP_VIEW_TYPE = 0,              
		WEAPON_VIEW_TYPE = 1,		   
		GOODS_VIEW_TYPE = 2,		    
		GEM_VIEW_TYPE = 3,               
		BOOK_VIEW_TYPE = 4,
		NONE,
	}
	
	
	private int perpageCount = 24;	   //每页显示的个数 此处不能为0  
	private int perCount;			   //总共多少页
	private EquipType markType;
	/// <summary>
	/// Static, so the page index is shared by all instances and survives the view being pooled;
	/// Init puts it back to 1.
	/// </summary>
	private static int currentPage = 1;	 //当前页数

	public Image[] BtnImage  = new Image[5];
	public Button[]Btn = new Button[5];
	private List<ShopGoods> perPageshopGoodsList = new List<ShopGoods>();
	
	//处理来着良好自窗口的事件
	public override bool HandleEvent (GameEventType eventtype, object data)
	{
		// Returns true only for the role-attribute close event, which pools this view; any other
		// event is reported as unhandled.
		bool ret = true;
		switch (eventtype)
		{
		case GameEventType.GAME_CLOSE_ROLEATTRIVIEW_EVENT:
			UIManager.Instance.Enqueue(AuctionEquipListView.PrefabPath,gameObject);
			break;
		default:
			ret = false;
			break;
		} 
		return ret;
	}

	private void Awake()
	{
		equipBtn.onClick.AddListener(LookEquip);
		weaponBtn.onClick.AddListener(LookWeapon);
		propBtn.onClick.AddListener(LookGoods);
		gemBtn.onClick.AddListener(LookGem);
		scrollBtn.onClick.AddListener(LookBook);

		nextPageBtn.onClick.AddListener(nextPageAction);
		lastPageBtn.onClick.AddListener(lastPageAction);

		weaptxt.text = Localization.Instance["weaptxt"];
		equipTxt.text = Localization.Instance["equipTxt"];
		goodsTxt.text = Localization.Instance["goodsTxt"];
		bookTxt.text = Localization.Instance["bookTxt"];
		gemTxt.text = Localization.Instance["gemTxt"];
	}

	private void nextPageAction()
	{
		// The counter moves before Show clamps it, so pressing past either end leaves currentPage
		// at the limit and the page shown unchanged.
		Show(currentPage = currentPage + 1);
	}
	
	private void lastPageAction()
	{
		Show(currentPage = currentPage - 1);
	}

	//显示指定页数的信息
	private void Show(int page)
	{
		// Out-of-range pages only pull currentPage back to the limit and return without redrawing,
		// so the page already on screen stays.
		if (page > perCount)	//重置当前页为最大值
		{
			page = perCount;
			currentPage = perCount;
			return;
		}
		
		if(page < 1)	//重置当前页为1
		{
			page = 1;
			currentPage = 1;
			return;
		}
		
		CurrPage.text = page + "/" + perCount;

		perPageshopGoodsList.Clear();
		multiScroller.Clear();
		//生成要显示的数组
		int startPos = (page - 1) * perpageCount;
		int endPos = startPos + perpageCount;
		// With fewer items than one page there is only one page, so the whole list is copied
		// regardless of the offsets.
		if (mCurrentMsg.shopGoodsList.Count < perpageCount)
		{
			for (int i = 0; i < mCurrentMsg.shopGoodsList.Count; i++)
			{
				perPageshopGoodsList.Add(mCurrentMsg.shopGoodsList[i]);
			}
		}
		else
		{
			if (endPos > mCurrentMsg.shopGoodsList.Count)
			{
				for (int i = startPos; i < mCurrentMsg.shopGoodsList.Count; i++)
				{
					perPageshopGoodsList.Add(mCurrentMsg.shopGoodsList[i]);
				}
			}
			else
			{
				for (int i = startPos; i < endPos; i++)
				{
					perPageshopGoodsList.Add(mCurrentMsg.shopGoodsList[i]);
				}
			}
		}

		// DataCount is set before Init and the data goes in last; Refresh later compares the page
		// list against this DataCount.
		multiScroller.DataCount = perPageshopGoodsList.Count; 
		multiScroller.Init();
		multiScroller.UpdateListItem<ShopGoods>(perPageshopGoodsList);   //设置下边容器里的数据
	}
	
	//初始化物品
	public void Init(AuctionShopMsg mMsg)
	{
		isHave = true;
		mCurrentMsg = mMsg;				    //把数据保存下来
		// An empty list clears the scroller, hides the paging buttons and returns with perCount
		// and currentPage left as they were.
		if (mMsg.shopGoodsList.Count == 0)
		{
			perPageshopGoodsList.Clear();
			multiScroller.Clear();
			nextPageBtn.gameObject.SetActive(false);
			lastPageBtn.gameObject.SetActive(false);
			return;
		}
		else
		{
			nextPageBtn.gameObject.SetActive(true);
			lastPageBtn.gameObject.SetActive(true);
		}

		// The page count is a ceiling division: 50 items give 50 / 24 = 2 with remainder 2, so
		// perCount becomes 3, while 48 items give exactly 2.
		int lnPage = mMsg.shopGoodsList.Count / perpageCount;
		if ((mMsg.shopGoodsList.Count % perpageCount) == 0)
		{
			perCount = lnPage;
		}
		else 
		{
			perCount = lnPage + 1;
		}

		currentPage = 1;
		Show(1);
	}	

	public void RequestInit(AuctionViewMsg msg)
	{
		multiScroller.Clear();	
		// Clears the scroller first, then asks the package proxy to request auction data.
		ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestAuctionInfo();
	}

	//刷新界面
	public void Refresh(object data)
	{		
		// After the helper has run over the page list with the new data, an unchanged item count
		// lets the existing cells update in place; any other count rebuilds the scroller at the
		// new size.
		PackageInfoTools.AnalyzePackageData2(perPageshopGoodsList,data);

		if (perPageshopGoodsList.Count == multiScroller.DataCount)
		{
			multiScroller.UpdateListItem<ShopGoods>(perPageshopGoodsList);
		}
		else
		{
			multiScroller.Clear();
			multiScroller.DataCount = perPageshopGoodsList.Count;
			multiScroller.Init();
			multiScroller.UpdateListItem<ShopGoods>(perPageshopGoodsList); 
		}
	}
	
	void OnEnable()
	{
		// Each time the view is enabled, isHave is cleared and the equipment tab is shown as
		// selected, though no request is sent here.
		isHave = false;
		ShowChooseButton(AuctionEquipListView.EquipType.EQUIP_VIEW_TYPE);
	}
	
	//查看装备
	void LookEquip()
	{
		// Every category handler takes the same steps: click sound, tab highlight, then a category
		// request through NetManager.
		SoundManager.Instance.playTouchButtonSound();
		ShowChooseButton(AuctionEquipListView.EquipType.EQUIP_VIEW_TYPE);
		NetManager.Instance.SendBusinessContent("auc zb", true);
	}
	
	//查看武器
	void LookWeapon()
	{
		SoundManager.Instance.playTouchButtonSound();
		ShowChooseButton(AuctionEquipListView.EquipType.WEAPON_VIEW_TYPE);
		NetManager.Instance.SendBusinessContent("auc wq", true);
	}
	
	//查看物品
	void LookGoods()
	{
		SoundManager.Instance.playTouchButtonSound();
		ShowChooseButton(AuctionEquipListView.EquipType.GOODS_VIEW_TYPE);
		NetManager.Instance.SendBusinessContent("auc dj", true);
	}
	
	//查看宝石
	void LookGem()
	{
		SoundManager.Instance.playTouchButtonSound();
		ShowChooseButton(AuctionEquipListView.EquipType.GEM_VIEW_TYPE);
		NetManager.Instance.SendBusinessContent("auc bs", true);
	}
	
	//查看卷轴
	void LookBook()
	{
		SoundManager.Instance.playTouchButtonSound();
		ShowChooseButton(AuctionEquipListView.EquipType.BOOK_VIEW_TYPE);
		NetManager.Instance.SendBusinessContent("auc jz", true);
	}
	
	//特殊显示选中的按钮
	private void ShowChooseButton(AuctionEquipListView.EquipType type)
	{
		if (type == AuctionEquipListView.EquipType.BOOK_VIEW_TYPE)
		{
			markType = type;
		}
		
		// Five iterations match the five categories and the five-element button and image arrays,
		// whose indexes follow EquipType values 0 to 4; NONE must not be passed, since it would
		// index past them.
		for (int i = 0; i < 5; i++)
		{
			BtnImage[i].enabled = true; 
			// Every button is disabled here; SetBtn re-enables all but the chosen one after one
			// second, so the tabs ignore clicks during that delay and the selected tab stays
			// disabled and scaled to 1.1.
			Btn[i].enabled = false;
			Btn[i].transform.localScale = Vector3.one;
		}

		BtnImage[(int)type].enabled = false;
		Btn[(int)type].transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		StartCoroutine(SetBtn(type));
	}
	
	private IEnumerator SetBtn(AuctionEquipListView.EquipType type)
	{
		yield return new WaitForSeconds(1);
		for(int i = 0; i < 5; i++)
		{
			if(i != (int)type)
			{
				Btn[i].enabled = true;
				Btn[i].transform.localScale = Vector3.one;
			}
		}
	}
}
