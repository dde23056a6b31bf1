/*
 * Shows one forgeable gem in the forge list, with its icon and the number that can be forged. The
 * forge and look buttons send the commands stored in the cell's data through SembleNotifyProxy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GemForgeCell : UIMultiScrollIndex
{
    public Image gemIcon;
    public Text numberText;
    public Button forgeButton;
    public Button gemButton;
    private GemForgeCellInfo cellInfo;
    public Text needTittle;
    public Text needNumber;
    public Text gemMakeText;
    private Image tmpImage;
    private string loadingIconPath;

    void Start()
    {
        forgeButton.onClick.AddListener(ForgeAction);
        gemButton.onClick.AddListener(LookGem);
        needTittle.text = (Localization.Instance["needTittle"]);
        needNumber.text = Localization.Instance["needNumber"];
        gemMakeText.text = (Localization.Instance["gemMakeText"]);
    }

    void ForgeAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(cellInfo.forgeCmd);
    }

    void LookGem()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(cellInfo.lookCommand);
    }

    public override void UpdateItemView(object data)
    {
        GemForgeCellInfo info = data as GemForgeCellInfo;
        // The icon is reloaded only when the first data arrives or the path changes, so a recycled
        // cell showing the same gem keeps its sprite.
        if (cellInfo == null || !cellInfo.iconPath.Equals(info.iconPath))
        {
            gemIcon.enabled = false;
            // Records the most recent request so that a callback from an earlier path can tell
            // that it is out of date.
            loadingIconPath = info.iconPath;
            ResourceUtil.AsynLoadObject(this, info.iconPath, (UnityEngine.Object texture) =>
            {
                // If the cell was given a different gem before this load finished, the late
                // texture is dropped.
                if (!info.iconPath.Equals(loadingIconPath))
                    return;
                var tempTex = texture as Texture2D;
                Sprite sprite = Sprite.Create(tempTex, new Rect(0.0f, 0.0f, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));
                gemIcon.sprite = sprite;
                gemIcon.enabled = true;

            });
        }

        numberText.text = info.forgeNumber.ToString();
        // A forge count of zero disables the forge button.
        forgeButton.enabled = info.forgeNumber > 0;
        // Stored last so that the path comparison above always checks against the previous data.
        cellInfo = info;
    }
}
