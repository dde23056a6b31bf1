/*
 * Runs the gem inlay screen, where the player picks one weapon and one gem from two scrolling
 * lists. Init handles the list message by filling both scrollers and selecting the first weapon.
 * The weapon and gem cells in this document call back through SendMessageUpwards into ChooseWeapon
 * and ChooseGem, which record the selection in chooseWeapon and chooseGem. When either
 * inlay-result message arrives, HandleGemEquipInfo puts the chosen gem into the weapon's slot of
 * the same colour and writes the weapon back into listMsg. It then redraws the slots and lowers
 * the gem's stock count. WeaponID and gemColor are static copies of the current choice that other
 * code can read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
/// <summary>
/// 宝石镶嵌界面
/// </summary>
public class EquipGemView : MonoBehaviour
{
    public UIMultiScroller equipGoodsScroller;
    public Image equipIcon;
    public Image[] gemIcons;
    public Text descText;
    public UIMultiScroller gemsScroller;
    private EquipGemViewMsg listMsg;
    private PackageGoodsInfo chooseWeapon;
    private PackageGoodsInfo chooseGem;
    public Button equipImageButton;
    public Button closebtn;
    public const string PrefabPath = "Prefabs/Package/EquipGemView";
    /// <summary>
    /// Set by ChooseGem to the gem's colour type plus one.
    /// </summary>
    public static int gemColor = 0;
    public Text gemListTitle;
    void Start()
    {
        equipImageButton.onClick.AddListener(LookEquipDetail);
        closebtn.onClick.AddListener(Close);
        gemListTitle.text = Localization.Instance["gemListTitle"];
        descText.text = Localization.Instance["gemEquipdesc"];
    }
    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(EquipGemView.PrefabPath, this.gameObject);
    }
    void LookEquipDetail()
    {
        // Sends a look request only when the chosen weapon carries a command string; the button
        // does nothing otherwise.
        if (!string.IsNullOrEmpty(chooseWeapon.lookCommand))
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(chooseWeapon.lookCommand);
        }
    }

    public void Init(IMsg msg)
    {
        if (msg.MsgID == NetMessageType.RET_EQUIP_GEM_LIST_RETURN_INFO_ID)
        {
            listMsg = msg as EquipGemViewMsg;
            // The order Clear, DataCount, Init and then UpdateListItem is also used for the gem
            // list below and in HandleGemEquipInfo when the row count changes.
            equipGoodsScroller.Clear();
            equipGoodsScroller.DataCount = listMsg.equipGoodsList.Count;
            equipGoodsScroller.Init();
            equipGoodsScroller.UpdateListItem<PackageGoodsInfo>(listMsg.equipGoodsList);
            // Selecting the first weapon fills the weapon icon and gem slots, so the screen never
            // opens with an empty weapon panel when weapons exist.
            if (listMsg.equipGoodsList.Count > 0)
            {
                ChooseWeapon(listMsg.equipGoodsList[0]);
            }

            gemsScroller.Clear();
            gemsScroller.DataCount = listMsg.gemGoodsList.Count;
            gemsScroller.Init();
            gemsScroller.UpdateListItem<PackageGoodsInfo>(listMsg.gemGoodsList);

        }
        else if (msg.MsgID == NetMessageType.RET_EQUIP_GEM_TO_HOLD_INFO_ID
            || msg.MsgID == NetMessageType.RET_EQUIP_GEM_TO_EXIST_HOLD_INFO_ID)
        {
            // Both result messages, for an empty slot and for a slot that already holds a gem, are
            // handled the same way.
            HandleGemEquipInfo();
        }
    }

    void ChooseWeapon(PackageGoodsInfo info)
    {
        chooseWeapon = info;
        // Keeps the static WeaponID in step with the weapon currently shown.
        EquipGemView.WeaponID = info.goodsIDIdx;
        if (!string.IsNullOrEmpty(info.goodsIcon))
        {
            // The icon stays hidden until the texture arrives, so the previous weapon's sprite is
            // never shown for the new weapon.
            equipIcon.enabled = false;
            ResourceUtil.AsynLoadObject(this, info.goodsIcon, (UnityEngine.Object texture) =>
            {
                var tempTex = texture as Texture2D;
                Sprite sprite = Sprite.Create(tempTex, new Rect(0.0f, 0.0f, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));
                equipIcon.sprite = sprite;
                equipIcon.enabled = true;
            });
        }

        // Every slot is hidden first, so slots the new weapon leaves empty do not keep the gems of
        // the weapon chosen before it.
        for (int j = 0; j < gemIcons.Length; j++)
        {
            gemIcons[j].enabled = false;
        }

        for (int i = 0; info.gems != null && i < info.gems.Length; i++)
        {
            EquipGemData gemData = info.gems[i];
            // The colour type is also the slot index, so a gem of colour type 2 lands in
            // gemIcons[2]. Copying it to a local gives each callback its own slot index.
            int colorIndex = (int)gemData.colorType;
            if (!string.IsNullOrEmpty(gemData.gemIcon))
            {
                ResourceUtil.AsynLoadObject(this, gemData.gemIcon, (UnityEngine.Object texture) =>
                {
                    var tempTex = texture as Texture2D;
                    Sprite sprite = Sprite.Create(tempTex, new Rect(0.0f, 0.0f, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));
                    gemIcons[colorIndex].sprite = sprite;
                    gemIcons[colorIndex].enabled = true;
                });
            }
        }
    }

    void ChooseGem(PackageGoodsInfo geminfo)
    {
        chooseGem = geminfo;
        EquipGemData gd = DataManager.Instance.RetriveGemData(chooseGem.goodsID);
        // Colour types are shifted up by one here, so colour type 0 gives gemColor 1.
        gemColor = (int)gd.colorType + 1;
    }

    void HandleGemEquipInfo()
    {
        // The weapon's gem data is changed only when a gem is chosen; the redraw below runs either
        // way.
        if (!string.IsNullOrEmpty(chooseGem.goodsIDIdx))
        {
            EquipGemData gemData = DataManager.Instance.RetriveGemData(chooseGem.goodsID);
            // Only the first slot whose colour matches the gem is replaced, and the gem's full
            // data is copied in from DataManager.
            for (int i = 0; i < chooseWeapon.gems.Length; i++)
            {
                if (chooseWeapon.gems[i].colorType == gemData.colorType)
                {
                    chooseWeapon.gems[i] = gemData;
                    break;
                }
            }

            // Entries are matched by goodsIDIdx, so the list entry for this weapon is replaced by
            // the updated object.
            for (int i = 0; i < listMsg.equipGoodsList.Count; i++)
            {
                if (listMsg.equipGoodsList[i].goodsIDIdx == chooseWeapon.goodsIDIdx)
                {
                    listMsg.equipGoodsList[i] = chooseWeapon;
                    break;
                }
            }
        }

        // Calling ChooseWeapon again reloads the slot icons so the new gem appears.
        ChooseWeapon(chooseWeapon);
        equipGoodsScroller.UpdateListItem<PackageGoodsInfo>(listMsg.equipGoodsList);
        // ReduceGoodsCount may drop the gem's entry when its stock runs out. The gem scroller is
        // rebuilt only when the row count has changed; otherwise its rows are just refreshed.
        PackageInfoTools.ReduceGoodsCount(ref listMsg.gemGoodsList, chooseGem.goodsIDIdx);
        if (listMsg.gemGoodsList.Count == gemsScroller.DataCount)
        {
            gemsScroller.UpdateListItem<PackageGoodsInfo>(listMsg.gemGoodsList);
        }
        else
        {
            gemsScroller.Clear();
            gemsScroller.DataCount = listMsg.gemGoodsList.Count;
            gemsScroller.Init();
            gemsScroller.UpdateListItem<PackageGoodsInfo>(listMsg.gemGoodsList);
        }
    }

    /// <summary>
    /// Holds the goodsIDIdx of the weapon last passed to ChooseWeapon and stays null until then.
    /// </summary>
    public static string WeaponID = null;
}
