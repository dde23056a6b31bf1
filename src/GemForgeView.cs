/*
 * Runs the gem forge screen, with three colour tabs over one scrolling list. Init keeps the
 * message, whose forgeCells holds one list per tab: index 0 for red, 1 for yellow and 2 for blue.
 * Each tab button sets markIndex and calls Refresh, which fills the list and moves the highlight
 * image to that tab. OnEnable resets markIndex to 0, so the screen opens on the red tab each time
 * it is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class GemForgeView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Package/GemForgeView";
    public Button redGemButton;
    public Button yellowGemButton;
    public Button blueGemButton;
    public Image[] alphaImages;
    public UIMultiScroller gemListScroller;
    private int markIndex;
    private ForgeGemListMsg gemlistMsg;
    public Text redGem;
    public Text yellowGem;
    public Text blueGem;
    public Text gemForgedesc;
    public Button closebtn;

    void Start()
    {
        redGemButton.onClick.AddListener(RedAction);
        yellowGemButton.onClick.AddListener(YellowAction);
        blueGemButton.onClick.AddListener(BlueAction);
        redGem.text = (Localization.Instance["redGem"]);
        yellowGem.text = (Localization.Instance["yellowGem"]);
        blueGem.text = (Localization.Instance["blueGem"]);
        gemForgedesc.text = (Localization.Instance["gemForgedesc"]);
        closebtn.onClick.AddListener(Close);
    }

    void RedAction()
    {
        // The tab index picks both the list in forgeCells and the highlight image in alphaImages.
        markIndex = 0;
        Refresh(gemlistMsg.forgeCells[markIndex]);
    }
    void Close()
    {
        SoundManager.Instance.CloseBgMusic();
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }
    void YellowAction()
    {
        markIndex = 1;
        Refresh(gemlistMsg.forgeCells[markIndex]);
    }
    void BlueAction()
    {
        markIndex = 2;
        Refresh(gemlistMsg.forgeCells[markIndex]);
    }

    void OnEnable()
    {
        markIndex = 0;
    }

    public void Init(ForgeGemListMsg msg)
    {
        this.gemlistMsg = msg;
        Refresh(msg.forgeCells[markIndex]);
    }

    void Refresh(List<GemForgeCellInfo> list)
    {
        // The scroller is rebuilt only when the row count changes; with the same count, its rows
        // are just refreshed with the new data.
        if (list.Count != gemListScroller.DataCount)
        {
            gemListScroller.Clear();
            gemListScroller.DataCount = list.Count;
            gemListScroller.Init();
        }

        gemListScroller.UpdateListItem<GemForgeCellInfo>(list);

        // alphaImages follows the tab order, and only the image of the chosen tab stays active.
        foreach (Image image in alphaImages)
        {
            image.gameObject.SetActive(false);
        }

        alphaImages[markIndex].gameObject.SetActive(true);
    }
}
