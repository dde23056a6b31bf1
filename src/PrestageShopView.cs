/*
 * The reputation shop panel. Init fills the goods scroller, loads the type icon, and shows
 * currency, grade, percentage, medal items and the exchange offer. HandleEvent takes two events: a
 * package refresh updates gold, diamond and the medal items, and a gold-info event shows one
 * medal's name, description and exchange offer. The exchange button sends the cmd of whichever
 * ExchangeInfo was stored last in mExchangInfo, whether by Init or by the gold-info event.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrestageShopView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/PrestageShopView";
    public Text Title;
    public Button closeButton;
    public Image iconTitle;
    public Text titleDesc;
    public Text goldText;
    public Text diamondText;
    public Text typeText;
    public Text prestageMax;

    public PrestageGoldItem[] goldItems;

    public Text medalTitle;
    public Text medalDesc;
    public Text exchangeTitle;
    public Text exchangeDesc;
    public Button exchangeButton;
    public Text prestigeState;
    public UIMultiScroller shopMultiScroller;
    private PrestageShopMsg shopMsg;

    private ExchangeInfo mExchangInfo;

    /// <summary>
    /// Returns true only for the two event types handled here, and false for every other event.
    /// </summary>
    public override bool	HandleEvent(GameEventType eventtype, object data)
    {
        bool returnvalue = false;
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_PACKAGE_PANLE_EVENT:
                HandleRefreshEventGoldInfo(data as ExchangeGoodsMsg);
                returnvalue = true;
                break;
			case GameEventType.GAME_SHOW_GAMBLE_GOLD_INFO:
				returnvalue = true;
				RefreshGamebleGoldInfo(data as PrestageGoldInfoMsg);
				break;
            default:
                break;
        }
        return returnvalue;
    }
	private void RefreshGamebleGoldInfo(PrestageGoldInfoMsg msg)
	{
		PrestageGoldData gold = DataManager.Instance.RetrivePrestageGoldData(msg.goldID);
		medalTitle.text = gold.name;
		medalDesc.text = gold.desc;
		// The offer and button state change only when the message carries exchange info; otherwise
		// the previous offer stays.
		if(msg.exchangeInfo != null)
		{
			exchangeTitle.text = msg.exchangeInfo.exchangeTitle;
			exchangeDesc.text = msg.exchangeInfo.exchangeDesc;
			mExchangInfo = msg.exchangeInfo;
			exchangeButton.interactable = true;
		}
	}
    private void HandleRefreshEventGoldInfo(ExchangeGoodsMsg exchangeMsg)
    {
		goldText.text = exchangeMsg.gold;
		diamondText.text = exchangeMsg.diamond;
        // Iterates over the message's array, so goldItems needs at least as many entries as
        // goldInfos.
        for(int i =0; i < exchangeMsg.goldInfos.Length ;i++)
        {
            goldItems[i].Init(exchangeMsg.goldInfos[i]);
        }
        PrestageGoldData gold = DataManager.Instance.RetrivePrestageGoldData(exchangeMsg.goldInfos[0].goldID);
    }
    /// <summary>
    /// Listeners are added in Start, so once per instance lifetime.
    /// </summary>
    void Start()
    {
        closeButton.onClick.AddListener(Close); 
        exchangeButton.onClick.AddListener(ExhcnageAction);
        prestigeState.text = Localization.Instance["prestigeState"];
        Title.text = Localization.Instance["reputationshop"];
    }
    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    void ExhcnageAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(mExchangInfo.cmd);
    }
    public void Init(PrestageShopMsg msg)
    {
		shopMsg = msg;
		// The scroller is reset in this order: Clear, then DataCount, then Init, then the item
		// data.
		shopMultiScroller.Clear();
		shopMultiScroller.DataCount = shopMsg.goodsList.Count;
		shopMultiScroller.Init();
		shopMultiScroller.UpdateListItem(shopMsg.goodsList);
		PrestageTypeData prestageType = DataManager.Instance.RetrivePrestageTypeData(msg.prestageRace);
        iconTitle.enabled = false;
        // The title icon stays hidden until the async load finishes, and its sprite pivot is (0.6,
        // 0.6).
        ResourceUtil.AsynLoadObject(this, prestageType.iconPath, (UnityEngine.Object texture) =>
        {
            Texture2D loadpic = texture as Texture2D;
            Sprite loadedSprite = Sprite.Create(loadpic, new Rect(0, 0, loadpic.width, loadpic.height), new Vector2(0.6f, 0.6f));
            iconTitle.sprite = loadedSprite;
            iconTitle.enabled = true;
        }
        );
        // The intro is prefixed with two full-width spaces as an indent.
        titleDesc.text = "　　" + prestageType.intro;
		RefreshMyInfo();
		// Set after RefreshMyInfo and may be null. In that case RefreshMyInfo has already made the
		// exchange button non-interactable.
		mExchangInfo = msg.exchangeCmd;
    }
	private void RefreshMyInfo()
	{
		goldText.text = shopMsg.gold;
		diamondText.text = shopMsg.diamond;
		typeText.text = shopMsg.prestageGrade;
		// Formatted with no decimals, so 87.6 shows as "88%".
		prestageMax.text = ((float)shopMsg.prestageNumber).ToString("#0")+"%";
		for (int i = 0; i < shopMsg.goldInfos.Length; i++)
		{
			goldItems[i].Init(shopMsg.goldInfos[i]);
		}
		// The first medal's name and description are shown by default, which needs goldInfos to
		// have at least one entry.
		PrestageGoldData gold = DataManager.Instance.RetrivePrestageGoldData(shopMsg.goldInfos[0].goldID);
		medalTitle.text = gold.name;
		medalDesc.text = gold.desc;
		if(shopMsg.exchangeCmd != null)
		{
			exchangeTitle.text = shopMsg.exchangeCmd.exchangeTitle;
			exchangeDesc.text = shopMsg.exchangeCmd.exchangeDesc;
			exchangeButton.interactable = true;
		}else
		{
			exchangeButton.interactable = false;
		}
	}
    private void RetriveMedal(string medalID)
    {
    }
    /// <summary>
    /// Highlights the first medal item and disables its button, and resets every other item to
    /// unhighlighted with its button enabled.
    /// </summary>
    public void ShowGoldItem()
    {
        for (int i = 0; i < goldItems.Length; i++)
        {
            goldItems[i].heighImage.enabled = false;
            goldItems[i].iconButton.enabled = true;
        }
        goldItems[0].heighImage.enabled = true;
        goldItems[0].iconButton.enabled = false;
    }
}
