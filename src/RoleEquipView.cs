/*
 * Equipment tab content: RoleHasEquiped shows worn gear and stats, and a PackageView loaded under
 * this view shows the inventory. Five filter buttons each highlight themselves and send a fixed
 * command string through NetManager; the resulting package events route to PackageView. Init with
 * the full attribute message fills the worn panel, selects the all filter and asks the package
 * view to initialise when it reports no data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RoleEquipView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/RoleEquipView";

    public RoleHasEquiped roleHasEquiped;
    /// <summary>
    /// Both arrays are indexed by the EquipType value, so their inspector order must match the enum
    /// order 0 to 4.
    /// </summary>
    public Image[] BtnImage = new Image[5];
    public Button[] Btn = new Button[5];
    private PlayerAttriMsg mAttMsg;

    public Button AllBtn;
    public Button equipBtn;
    public Button goodsBtn;
    public Button gemBtn;
    public Button bookBtn;

    public Text allTxt;
    public Text equipTxt;
    public Text goodsTxt;
    public Text gemTxt;
    public Text bookTxt;
    public Text addtxt;

    /// <summary>
    /// Only BOOK_VIEW_TYPE is ever stored by ShowChooseButton.
    /// </summary>
    private EquipType markType;

    private enum EquipType
    {
        ALL_VIEW_TYPE,
        EQUIP_VIEW_TYPE,
        GOODS_VIEW_TYPE,
        GEM_VIEW_TYPE,
        BOOK_VIEW_TYPE,
    }

    void Start()
    {
        allTxt.text = Localization.Instance["allTxt"];
        equipTxt.text = Localization.Instance["equipTxt"];
        goodsTxt.text = Localization.Instance["goodsTxt"];
        bookTxt.text = Localization.Instance["bookTxt"];
        gemTxt.text = Localization.Instance["gemTxt"];
        addtxt.text = Localization.Instance["addtxt"];
        // Listeners are added in Start, after the labels are localized.
        AllBtn.onClick.AddListener(()=>{ PackageBtnAction();});
        equipBtn.onClick.AddListener(()=>{ EquipBtnAction();});
        goodsBtn.onClick.AddListener(()=>{ GoodsBtnAction();});
        gemBtn.onClick.AddListener(()=>{ gemBtnAction();});
        bookBtn.onClick.AddListener(()=>{ bookBtnAction();});
    }

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool result = true;
        switch (eventtype)
        {
            // The package cases below all forward to packageView, so it must already be loaded or
            // assigned.
            case GameEventType.GAME_SHOW_PACKAGE_EVENT:
                ShowPackageView(data);
                break;
            case GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT:
                RefreshPackageGoodsInfo(data);
                break;
            case GameEventType.GAME_EXPENDWARE_DONE_VIEW_EVENT:
                RefreshTotalCount(data);
                break;
            case GameEventType.GAME_SHOW_HAVERAIR_EVENT:
                RefreshEquipRepair();
                break;
            case GameEventType.GAME_HANGSALE_PACKAGE_GOODS_EVENT:
                RefreshAfterSalePackageGoodsInfo(data);
                break;

            case GameEventType.GAME_REFRESH_WEAREQUIP_EVENT:
                // Sends a command containing the user's unique ID; the reply is handled elsewhere.
                NetManager.Instance.SendBusinessContent(string.Format("lc {0}", UserData.Instance.UserUniqueID), true);
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    void PackageBtnAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowChooseButton(EquipType.ALL_VIEW_TYPE);
        // Each filter sends its own fixed command string after updating the highlight.
        NetManager.Instance.SendBusinessContent("op", true);
    }

    void EquipBtnAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowChooseButton(EquipType.EQUIP_VIEW_TYPE);
        NetManager.Instance.SendBusinessContent("op zb", true);
    }

    void GoodsBtnAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowChooseButton(EquipType.GOODS_VIEW_TYPE);
        NetManager.Instance.SendBusinessContent("op dj", true);
    }

    void gemBtnAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowChooseButton(EquipType.GEM_VIEW_TYPE);
        NetManager.Instance.SendBusinessContent("op bs", true);
    }

    void bookBtnAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowChooseButton(EquipType.BOOK_VIEW_TYPE);
        NetManager.Instance.SendBusinessContent("op jz", true);
    }
    //-------------------------------------------------------------------
    public void Init(PlayerAttriMsg msg)
    {
        // The worn panel keeps this message for later unequip lookups.
        roleHasEquiped.Init(msg);   
        ShowChooseButton(EquipType.ALL_VIEW_TYPE);
        // Asks the package view to initialise only when isHave is false, avoiding a repeat
        // request.
        if (!packageView.isHave)
        {
            packageView.RequestInit(msg);
        }
    }

    /// <summary>
    /// Updates only the worn panel; the package and filter state stay as they are.
    /// </summary>
    public void Init(UnWearEquipMsg msg)
    {
        roleHasEquiped.Init(msg);
    }

    private void RefreshEquipRepair()
    {
        roleHasEquiped.RefreshEquipRepair();
    }
    public PackageView packageView;
    /// <summary>
    /// Loaded under this view's own transform, then reused while active.
    /// </summary>
    private void ShowPackageView(object data)
    {
        if (packageView == null || !packageView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/PackageView", ui => 
            {
                UIManager.Instance.ResetUILocalPosition(ui, transform);
                packageView = ui.GetComponent<PackageView>();
                packageView.Init(data as PackageMsg);
            });
        }
        else 
        {
            packageView.Init(data as PackageMsg);
        }
    }

    private void RefreshPackageGoodsInfo(object data)
    {
        packageView.Refresh(data);
    }
    private void RefreshTotalCount(object data)
    {
        packageView.RefreshTotalCount(data);
    }
    private void RefreshAfterSalePackageGoodsInfo(object data)
    {
        packageView.AfterSaleRefresh(data);
    }

    /// <summary>
    /// Re-enables every button, hides all highlights and resets scale, then highlights the chosen
    /// one at 1.1 while it stays enabled; for GEM_VIEW_TYPE, BtnImage[3] shows and Btn[3] grows.
    /// </summary>
    private void ShowChooseButton(EquipType type)
    {
        if (type == EquipType.BOOK_VIEW_TYPE)
        {
            markType = type;
        }
        for (int i = 0; i < 5; i++)
        {
            BtnImage[i].enabled = false;
            Btn[i].enabled = true;
            Btn[i].transform.localScale = Vector3.one ;
        }
        BtnImage[(int)type].enabled = true;
        Btn[(int)type].transform.localScale = new Vector3 (1.1f,1.1f,1.1f);
        // Each click starts a new coroutine; overlapping runs only reapply the same reset to the
        // other buttons.
        StartCoroutine(SetBtn(type));
    }
    IEnumerator SetBtn(EquipType type)
    {
        // After one second, every button except the chosen one is set clickable at scale 1 again.
        yield return new WaitForSeconds(1.0f);
        for (int i = 0; i < 5; i++)
        {
            if (i != (int)type)
            {
                Btn[i].enabled = true;
                Btn[i].transform.localScale = Vector3.one;
            }
        }
    }
}
