/*
 * List cell for one command. UpdateItemView stores the CommandInfo and shows its title; clicking
 * plays the touch sound and sends that command through SembleNotifyProxy.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class HotPointItem : UIMultiScrollIndex
{
    public Button hotPointButton;
    public Text hotPointText;
    private CommandInfo hotPointInfo;
    private void Start()
    {
        hotPointButton.onClick.AddListener(BuyGoods);
    }

    void BuyGoods()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(hotPointInfo.Command);
    }
    public override void UpdateItemView(object data)
    {
        hotPointInfo = (CommandInfo)data;
        hotPointText.text = hotPointInfo.CmdTitle;
    }
}
