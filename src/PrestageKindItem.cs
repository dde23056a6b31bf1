/*
 * One kind entry in the PrestageIntroView list. Init fills the name, state, percent bar and icon,
 * and sends its state line up to the view. A click with a non-empty command sends that command,
 * updates the view's state line and highlights this entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PrestageKindItem : MonoBehaviour
{
    public Image heighIcon;
    public Text heighPrestageText;
    public GameObject heighImage;
    public Button iconButton;

    private PrestageKindInfo minfo;

    public Text percentText;
    public Image percentImage;
    public Text prestageStateText;

    private Image tmpImage;

    // Use this for initialization
    void Start()
    {
        iconButton.onClick.AddListener(PrestageKindAction);
    }

    private void PrestageKindAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        if (!string.IsNullOrEmpty(minfo.command))
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(minfo.command);
            // percentText is formatted with "#0", so 57.6 shows as "[ 58% ]" inside an orange
            // rich-text tag.
            SendMessageUpwards("currentState", minfo.prestageStateTitle + string.Format("  <color=#EB8D1CFF>[ {0}% ]</color>", minfo.percentText.ToString("#0")));
            SetHight();
        }
    }

    public void Init(PrestageKindInfo info)
    {
        minfo = info;
        heighPrestageText.text = info.name;
        heighIcon.enabled = false;
        prestageStateText.text = info.prestageStateTitle;
        percentText.text = info.percentText.ToString("#0") + "%";
        SendMessageUpwards("currentState", minfo.prestageStateTitle + string.Format("  <color=#EB8D1CFF>[ {0}% ]</color>", minfo.percentText.ToString("#0")));
        percentImage.fillAmount = info.percent;
        ResourceUtil.AsynLoadObject(this, info.iconPath, (UnityEngine.Object texture) =>
         {
             Texture2D t = texture as Texture2D;
             Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.6f, 0.6f));
             heighIcon.sprite = s;
             heighIcon.enabled = true;
         });
    }

    public void SetGrayState()
    {
        iconButton.enabled = true;
        heighImage.SetActive(false);
    }

    /// <summary>
    /// The view first unhighlights every item. This one then disables its button and shows its
    /// highlight, so only one item is highlighted and it can't be clicked again.
    /// </summary>
    public void SetHight()
    {
        PrestageIntroView window = GetComponentInParent<PrestageIntroView>();
        window.CancleItemHightState();
        iconButton.enabled = false;
        heighImage.SetActive(true);
    }
}
