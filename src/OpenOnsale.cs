/*
 * Sends the 'auc' business request when the wired button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenOnsale : MonoBehaviour
{
    public Button openBtn;
    // Use this for initialization
    void Start()
    {
        openBtn.onClick.AddListener(OpenAuctionView);
    }
    void OpenAuctionView()
    {
        NetManager.Instance.SendBusinessContent("auc", true);
    }
}
