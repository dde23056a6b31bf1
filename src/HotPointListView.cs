/*
 * Popup that lists the commands of a TriggerHotPointMsg. Init clears the scroller, sets its row
 * count, initializes it, then fills the rows from copyList. The close button hands the popup back
 * through UIManager.Enqueue.
 */
using UnityEngine.UI;
using UnityEngine;

public class HotPointListView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Package/HotPointListView";
    public Button closeButton;
    public UIMultiScroller shopMultiScroller;
    public Text hotPointTitle;

    void Start()
    {
        hotPointTitle.text = Localization.Instance["hotPointTitle"];
        closeButton.onClick.AddListener(Close);
    }

    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    public void Init(TriggerHotPointMsg msg)
    {
        shopMultiScroller.Clear();
        shopMultiScroller.DataCount = msg.copyList.Count;
        shopMultiScroller.Init();
        shopMultiScroller.UpdateListItem<CommandInfo>(msg.copyList);
    }
}
