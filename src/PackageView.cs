/*
 * Shows the player's package in a UIMultiScroller and keeps a local PackageMsg in step with server
 * replies. Init must run first: it stores the message whose goodsList every later refresh edits in
 * place through PackageInfoTools, and it sets the used/total counter. After each edit the scroller
 * updates in place when the list length matches its DataCount; otherwise it is cleared and
 * rebuilt. Buttons send expand and sale requests through proxies, and isHave is set by Init and by
 * expansion and cleared on enable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using LitJson;
public class PackageView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Package/PackageView";

    public UIMultiScroller multiScroller;

    private PackageMsg mPackageMsg;

    public Button hangSaleButton;
	public Button expandBtn;

    public Text hangSaleButtonText;

    public Text hangSaleCount;

    [HideInInspector]
    public bool isHave;
    public void Start()
    {
        hangSaleButtonText.text = Localization.Instance["hangSale"];
        hangSaleButton.onClick.AddListener(delegate { HangSaleAction(); });
        expandBtn.onClick.AddListener(delegate { ExpandAction(); });
    }

    /// <summary>
    /// 丢弃所有未鉴定过的装备
    /// </summary>
    private void DqAllNotAuthor()
    {
        // Sends a "dq" command with the goods id for every unauthenticated equipment item in the
        // stored list.
        for(int i=0;i<mPackageMsg.goodsList.Count;i++)
        {
            if(mPackageMsg.goodsList[i].isEquipment)
            {
                if(!mPackageMsg.goodsList[i].isAuthorState)
                {
                    Debug.LogWarning("未鉴定"+mPackageMsg.goodsList[i].goodsName);
                    ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("dq " + mPackageMsg.goodsList[i].goodsIDIdx);
                }
            }
        }
    }
    /// <summary>
    /// 丢弃所有不属于自身职业的装备
    /// </summary>
    private void DqAllNotofMinejob()
    {
        // Targets authenticated equipment whose ofJob is neither the hero's index nor -1, the same
        // test PackageItem uses for its job marker, and sends "dq" for each match.
        for(int i=0;i<mPackageMsg.goodsList.Count;i++)
        {
            if(mPackageMsg.goodsList[i].isEquipment && mPackageMsg.goodsList[i].isAuthorState )
            {
                if(mPackageMsg.goodsList[i].ofJob!=UserData.Instance.HeroIndex && mPackageMsg.goodsList[i].ofJob!=-1)
                {
                    Debug.LogWarning("不是自己职业的" + mPackageMsg.goodsList[i].goodsName);
                    ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("dq " + mPackageMsg.goodsList[i].goodsIDIdx);
                }
            }
        }
    }

    /// <summary>
    /// 分解所有不属于自身职业的装备
    /// </summary>
    private void FenjieAllNotofMinejob()
    {
        // Uses the same selection as DqAllNotofMinejob but sends "fj" commands.
        for (int i = 0; i < mPackageMsg.goodsList.Count; i++)
        {
            if (mPackageMsg.goodsList[i].isEquipment && mPackageMsg.goodsList[i].isAuthorState)
            {
                if (mPackageMsg.goodsList[i].ofJob != UserData.Instance.HeroIndex && mPackageMsg.goodsList[i].ofJob != -1)
                {
                    Debug.LogWarning("不是自己职业的" + mPackageMsg.goodsList[i].goodsName);
                    ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("fj "+mPackageMsg.goodsList[i].goodsIDIdx);
                }
            }
        }
    }
    private void ExpandAction()
    {
		ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestExpandPackage();
    }
    public void Init(PackageMsg packageMsg)
    {
        isHave = true;
        // The scroller is cleared before DataCount and Init are set, so it builds one cell per
        // slot, empty slots included.
        multiScroller.Clear();
        multiScroller.DataCount = packageMsg.goodsList.Count;

        multiScroller.Init();

        multiScroller.UpdateListItem<PackageGoodsInfo>(packageMsg.goodsList);
        this.mPackageMsg = packageMsg;
        // Shown as current/total, for example "12/40".
        hangSaleCount.text = packageMsg.packageCurrentCount + "/" + packageMsg.packageAllCount;

    }

    /// <summary>
    /// 刷新行囊总数
    /// </summary>
    public void RefreshTotalCount(System.Object data)
    {
        ExpendWareMsg expendWareMsg = data as ExpendWareMsg;
        if(expendWareMsg!=null)
        {
            // Each expansion adds five slots: the total rises by 5 and five empty PackageGoodsInfo
            // entries are appended. For example, "12/40" becomes "12/45" with five more empty
            // cells.
            mPackageMsg.packageAllCount = mPackageMsg.packageAllCount + 5;
            hangSaleCount.text = mPackageMsg.packageCurrentCount + "/" + mPackageMsg.packageAllCount;
            for(int i=0;i<5;i++)
            {
                mPackageMsg.goodsList.Add(new PackageGoodsInfo());
            }

            isHave = true;
            multiScroller.Clear();
            // The scroller is rebuilt from the list length, which covers every slot including any
            // overflow items.
            multiScroller.DataCount = mPackageMsg.goodsList.Count;

            multiScroller.Init();

            multiScroller.UpdateListItem<PackageGoodsInfo>(mPackageMsg.goodsList);
        }

    }

    public void RequestInit(PlayerAttriMsg msg)
    {
        multiScroller.Clear();
        // Clears the view and asks the server for package data; the msg argument is not read.
        ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestPackageInfo();
    }

    private void HangSaleAction()
    {
        SoundManager.Instance.playTouchButtonSound();

        ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestHangSaleInfo();
        StartCoroutine(RoleAttriViewEnqueue());
    }

    IEnumerator RoleAttriViewEnqueue()
    {
        // The role attribute view is queued one second after the sale request, and
        // GetComponentInParent needs this view to sit under a RoleAttriView.
        yield return new WaitForSeconds(1);
        UIManager.Instance.Enqueue("Prefabs/Package/RoleAttriView", GetComponentInParent<RoleAttriView>().gameObject);
    }

    public void Refresh(System.Object data)
    {
        DropGoodsMsg dropMsg = data as DropGoodsMsg;
        if (dropMsg != null)
        {
            // A drop frees one slot, so the used count falls by one before the list is edited.
            mPackageMsg.packageCurrentCount--;
            hangSaleCount.text = mPackageMsg.packageCurrentCount + "/" + mPackageMsg.packageAllCount;
        }

        PackageInfoTools.AnalyzePackageData(ref mPackageMsg.goodsList, data);
        // Clearing or decrementing a slot keeps the list length, so the cells update in place. An
        // append from an insertion changes the length and forces a full rebuild.
        if (mPackageMsg.goodsList.Count == multiScroller.DataCount)
        {
            multiScroller.UpdateListItem<PackageGoodsInfo>(mPackageMsg.goodsList);
        }
        else
        {
            multiScroller.Clear();
            multiScroller.DataCount = mPackageMsg.goodsList.Count;

            multiScroller.Init();

            multiScroller.UpdateListItem<PackageGoodsInfo>(mPackageMsg.goodsList);
        }
    }

    public void AfterSaleRefresh(System.Object data)
    {

        // Follows the same flow as Refresh but leaves the used count unchanged.
        PackageInfoTools.AnalyzePackageData(ref mPackageMsg.goodsList, data);
        if (mPackageMsg.goodsList.Count == multiScroller.DataCount)
        {
            multiScroller.UpdateListItem<PackageGoodsInfo>(mPackageMsg.goodsList);
        }
        else
        {
            multiScroller.Clear();
            multiScroller.DataCount = mPackageMsg.goodsList.Count;

            multiScroller.Init();

            multiScroller.UpdateListItem<PackageGoodsInfo>(mPackageMsg.goodsList);
        }

    }

    void OnEnable()
    {
        // Reset on each enable; Init and an expansion set it back to true.
        isHave = false;
    }
}
