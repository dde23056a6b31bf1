/*
 * A button for one NPC state, showing its name and an icon chosen by the state's headFuncType.
 * CreatStateBtn fills it in, through Init for clickable lists and TopInit for display-only head
 * icons. On click, FuncAction plays a sound and picks an action by function type: a server request
 * for types below SHOP_GIFT_BOX, a box-open event for GIFT_BOX_TYPE, or otherwise a dig view plus
 * the player's dig animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NpcFuncButton : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Common/HeadView/NpcFuncButton";
    public const string PrefabPath1 = "Prefabs/Common/HeadView/NpcFuncButton1";
    public const string PrefabPath2 = "Prefabs/Common/HeadView/NpcFuncButton2";
    public Button funcButton;
    public Image funcImage;
    private NpcStateInfo stateInfo;
    public Text nameText;

    private int btnIndex;//按钮下标
    void Start()
    {
        funcButton.interactable = true;
        funcButton.onClick.AddListener(FuncAction);

    }

    private void FuncActionBtnInvoke()
    {
        funcButton.interactable = true;
    }
    /// <summary>
    /// The comparisons rely on the declared order of the NpcHeadFunc values.
    /// </summary>
    private void FuncAction()
    {
        if (btnIndex == 1)
        {
            SoundManager.Instance.PickUpGoodsSound();
        }
        else
        {
            SoundManager.Instance.playTouchButtonSound();
        }
        if (stateInfo.headFuncType < NpcHeadFunc.SHOP_GIFT_BOX)
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestNpcFuncCommon(stateInfo.command);
            // Re-enables the button one second after the request is sent.
            Invoke("FuncActionBtnInvoke", 1f);
        }
        else if (stateInfo.headFuncType == NpcHeadFunc.GIFT_BOX_TYPE)
        {
            EventCenter.HandleGameEvent(GameEventType.GAME_OPEN_BOX_EVENT, stateInfo);
        }
        else
        {
            EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_DIG_COURSE_VIEW_EVENT, stateInfo);
            UserData.Instance.myPlayer.BeginDigAnimation();
            // Nothing in this branch schedules re-enabling, so the button stays disabled
            // afterward.
            funcButton.interactable = false;
        }
    }
    //显示状态
    public void Init(NpcStateInfo info, int btIndex)
    {
        if (string.IsNullOrEmpty(info.command))
        {
            // Disabling the Button component stops clicks while leaving the icon and text visible.
            funcButton.enabled = false;
        }
        // An index of 1 makes the click play the pickup sound instead of the touch sound.
        btnIndex = btIndex;
        CreatStateBtn(info);
    }

    //head上状态
    public void TopInit(NpcStateInfo info)
    {
        // Head icons are display-only, so clicks are always disabled here.
        funcButton.enabled = false;
        CreatStateBtn(info);
    }

    private void CreatStateBtn(NpcStateInfo info)
    {
        stateInfo = info;
        nameText.text = stateInfo.nameText;
        funcImage.enabled = false;
        //根据功能区分取图片的文件夹
        ResourceUtil.AsynLoadObject(this, NumberStringTranslateUtil.RetriveStateIcon(stateInfo.headFuncType),
            delegate (UnityEngine.Object texture)
            {
                Texture2D tex = texture as Texture2D;
                Sprite sp = Sprite.Create(tex, new Rect(0, 0,tex.width,tex.height), new Vector2(0.5f,0.5f));
                funcImage.sprite = sp;
                funcImage.enabled = true;
            });
    }
}
