using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 库房: the warehouse's goods beside the bag's. A bag goods is looked at to be put in, a warehouse
/// goods to be taken out; the replies move it from one list to the other.
/// </summary>
public class WareHouseView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/WareHouseView";

    [SerializeField] private Button closeButton;
    [SerializeField] private Text goldText;
    [SerializeField] private Text diamondText;

    //仓库滚动面板
    public UIMultiScroller shopMultiScroller;
    //包裹滚动面板
    public UIMultiScroller packageMultiScroller;

    //扩展按钮
    public Button addBtn;
    public Text addBtnProcess;
    public Text addtxt;

    private CommonShopMsg mPackageMsg;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool retVal = true;
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_CANSALEPACKAGE_GOODS_EVENT:
            case GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT:
                PackageInfoTools.AnalyzePackageData(ref mPackageMsg.packageGoodsList, data);
                Fill(packageMultiScroller, mPackageMsg.packageGoodsList);
                break;
            case GameEventType.GAME_REFRESH_ONSALESHOP_GOODS_EVENT:
            case GameEventType.GAME_CANCEL_ONSALESHOP_GOODS_EVENT:
                PackageInfoTools.AnalyzePackageData2(mPackageMsg.shopGoodsList, data);
                Fill(shopMultiScroller, mPackageMsg.shopGoodsList);
                // Each goods of the warehouse takes a place; a stack put in beside its own kind takes none.
                mPackageMsg.currentCount = mPackageMsg.shopGoodsList.Count;
                ShowPlaces();
                break;
            case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
                NotifyMoneyChangeMsg mchange = data as NotifyMoneyChangeMsg;
                diamondText.text = mchange.diamondNumber;
                goldText.text = mchange.goldNumber;
                break;
            case GameEventType.GAME_EXPENDWARE_DONE_VIEW_EVENT:
                // Each expansion adds five places, as for the other stores.
                if (data is ExpendWareMsg)
                {
                    mPackageMsg.totalCount += 5;
                    ShowPlaces();
                }
                break;
            default:
                retVal = false;
                break;
        }
        return retVal;
    }

    void Start()
    {
        closeButton.onClick.AddListener(Close);
        addBtn.onClick.AddListener(ExpendWare);
        addtxt.text = Localization.Instance["addtxt"];
    }

    /// <summary>
    /// Asks to expand the warehouse; the offer comes back for confirmation, which sends "kcck". The
    /// command is chosen in the form of the other stores' ("pmc", "gsc").
    /// </summary>
    void ExpendWare()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("kcc");
    }

    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    public void Init(CommonShopMsg msg)
    {
        mPackageMsg = msg;
        Fill(shopMultiScroller, msg.shopGoodsList);
        Fill(packageMultiScroller, msg.packageGoodsList);
        ShowPlaces();
        diamondText.text = msg.diamondNumber;
        goldText.text = msg.goldNumber;
    }

    /// <summary>
    /// The places used and the places there are.
    /// </summary>
    private void ShowPlaces()
    {
        addBtnProcess.text = mPackageMsg.currentCount + "/" + mPackageMsg.totalCount;
    }

    private static void Fill<T>(UIMultiScroller scroller, System.Collections.Generic.List<T> list)
    {
        scroller.Clear();
        scroller.DataCount = list.Count;
        scroller.Init();
        scroller.UpdateListItem(list);
    }
}
