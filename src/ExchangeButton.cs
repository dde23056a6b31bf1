/*
 * Button that shows an exchange entry's title and description, set by Init; clicking it plays the
 * touch sound and does nothing else.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ExchangeButton : MonoBehaviour 
{
    public Text title;
    public Text desc;
    public Button btn;
    private ExchangeInfo exhcnageInfo;
	void Start () 
    {
        btn.onClick.AddListener(Exchange);
	}

    void Exchange()
    {
        SoundManager.Instance.playTouchButtonSound();
    }
    public void Init(ExchangeInfo info)
    {
        exhcnageInfo = info;
        title.text = exhcnageInfo.exchangeTitle;
        desc.text = exhcnageInfo.exchangeDesc;
    }
}
