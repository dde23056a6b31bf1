/*
 * Pooled yes/no dialog that shows one queued request at a time. The head of
 * ViewUtil.ShowOptionUIQueue is the dialog on screen. Init copies an OptionInfo into the labels.
 * Either button runs its callback, removes the head, asks ViewUtil to show the next queued entry,
 * and returns this object to the UIManager pool.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds the text and callbacks for one dialog. A null action means the button only closes the
/// dialog.
/// </summary>
public struct OptionInfo
{
    public string contentDesc { set; get; }
    public string sureTitle { set; get; }
    public string cancleTitle { set; get; }
    public System.Action sureAction { set; get; }
    public System.Action cancleAction { set; get; }
    
}

public class CommonOptionUI : MonoBehaviour {

    public const string PrefabPath = "Prefabs/Common/OptionalUI/CommonOptionUI";

    public Text title;
    public Text contentText;

    public Text sureTitleText;
    public Text cancleTitleText;

    public Button sureButton;
    public Button cancleButton;

    OptionInfo oInfo;

	// Use this for initialization
	void Start () {
      
        cancleButton.onClick.AddListener(CloseUI);
        sureButton.onClick.AddListener(Sure);
        // The heading is always the localized "Tips" string, whatever the request.
        title.text = Localization.Instance["Tips"];
       
	}

    public void Init(OptionInfo info)
    {
        oInfo = info;
        contentText.text = oInfo.contentDesc;
        // An empty or null title leaves the button's current text unchanged.
        if(!string.IsNullOrEmpty(oInfo.sureTitle))
        {
            sureTitleText.text = oInfo.sureTitle;
        }

        if (!string.IsNullOrEmpty(oInfo.cancleTitle))
        {
            cancleTitleText.text = oInfo.cancleTitle;
        }
    }



    void CloseUI()
    {
        SoundManager.Instance.playTouchButtonSound();
        //运行取消操作
        if (oInfo.cancleAction != null)
        {
            oInfo.cancleAction();
        }

        //出队一个OptionUI压入显示栈中
        ViewUtil.ShowOptionUIQueue.Dequeue();
        if (ViewUtil.ShowOptionUIQueue.Count > 0)
        {
            // Peek, not Dequeue: the next request stays at the head while it is on screen, so its
            // own close removes it.
            OptionInfo info = (OptionInfo)ViewUtil.ShowOptionUIQueue.Peek();
            ViewUtil.QueueShowOptionUI(info);
        }
        
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    void Sure()
    {
        SoundManager.Instance.playTouchButtonSound();
        //运行确认动作
        if (oInfo.sureAction != null)
        {
            oInfo.sureAction();
        }

        // Confirming also returns the local player to the idle action.
        UserData.Instance.myPlayer.PlayAction(ActionParamEnum.IDLE);

        //出队一个OptionUI压入显示栈中
        ViewUtil.ShowOptionUIQueue.Dequeue();
        if (ViewUtil.ShowOptionUIQueue.Count > 0)
        {
            OptionInfo info = (OptionInfo)ViewUtil.ShowOptionUIQueue.Peek();
            ViewUtil.QueueShowOptionUI(info);
        }

        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    // A dialog destroyed while open, as by a scene change, gives up its place at the head of the
    // queue, so that later dialogs still show.
    void OnDestroy()
    {
        if (gameObject.activeSelf && ViewUtil.ShowOptionUIQueue.Count > 0)
        {
            ViewUtil.ShowOptionUIQueue.Dequeue();
        }
    }
}
