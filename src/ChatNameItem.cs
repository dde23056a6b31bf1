/*
 * Shows one conversation partner in the private-chat list with a name, online text, an icon and a
 * pulsing red marker. Tapping sends ReceiveNameTouch with the stored PrivateChatInfo up the
 * hierarchy and turns on the highlight image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChatNameItem : UIMultiScrollIndex
{
    public Text chatNameText;
    public Text OnlineType;
    public Button thisbtn;
    public Image iconImage;
    public Image height;
    public Image red;
	
	 
     
     public PrivateChatInfo chatInfo;
     void Awake()
     {
        thisbtn.onClick.AddListener(TouchName);
        red.enabled = false;
     }
    private void TouchName()
	{
        SoundManager.Instance.playTouchButtonSound();
         this.SendMessageUpwards("ReceiveNameTouch",chatInfo);

        height.enabled = true;
	}

    public void SetRedShow()
    {
        red.enabled =true;
        StartCoroutine(buttonAnimation());
    }
    public void SetRedHide()
    {
        red.enabled = false;
    }
    /// <summary>
    /// Color.Lerp clamps its factor, so sin(time*5)+0.5, which ranges from -0.5 to 1.5, alternates
    /// between full red and clear with fades in between. The loop ends once SetRedHide disables the
    /// image.
    /// </summary>
    private IEnumerator buttonAnimation()
    {
        while(red.enabled)
        {
            red.color = Color.Lerp(Color.red, Color.clear, Mathf.Sin(Time.time * 5) + .5f);
            yield return null;
            if (!red.enabled) break;
        }
    }
    public void ChangeisOnline()
    {
        OnlineType.text = FriendInfo.onlineStatetext;
        iconImage.color = Color.white;
    }
	public void ChangenotOnline()
	{
        OnlineType.text = FriendInfo.offlineStatetext;
        iconImage.color = Color.grey;
	}
    
    public override void UpdateItemView(object data)
    {
        iconImage.enabled = false;
        chatInfo = data as PrivateChatInfo;
        chatNameText.text = chatInfo.otherPlayerName;
        OnlineType.text = chatInfo.onLineState;
        // A stateNum of 2 greys the icon, the same tint that ChangenotOnline uses.
        if (chatInfo.stateNum == 2)
        {
            iconImage.color = Color.grey;		
        }
        else
        {
            iconImage.color = Color.white;		
        }
        // The icon stays hidden until its texture loads, then the whole texture becomes a
        // centre-pivoted sprite.
        ResourceUtil.AsynLoadObject(this, chatInfo.iconPath, icon =>
        {

            Texture2D t = icon as Texture2D;
            Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = s;
            iconImage.enabled = true;
        });
    }
}
