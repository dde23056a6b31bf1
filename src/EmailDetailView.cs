/*
 * Shows one mail's title and text, plus a gold amount, a row of reward items or neither. When its
 * button is pressed, it sends the matching server command. Init stores the EmailDetailMsg that
 * GetRewardAction later reads, so Init must run before the button is used.
 */
using UnityEngine;
using UnityEngine.UI;



public class EmailDetailView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Package/EmailDetailView";

    public Button closeButton;

    public Button GetBtn;
    public Text GetText;
    public Text taskName;
    public Text taskDesc;
    public Text expText;
    public Text expDesc;
    public Text goldText;
    public Image goldimage;
    public Text goldNum;
    public Text goldDesc;
    public Text reward;
    public GameObject rewardItem;
    public Transform itemParent;

    private EmailDetailMsg emailDetailMsg;
    // Use this for initialization
    void Start()
    {
        closeButton.onClick.AddListener(CloseAction);
        GetBtn.onClick.AddListener(GetRewardAction);
        reward.text = Localization.Instance["reward"];
        goldDesc.text = Localization.Instance["goldDesc"];
        expDesc.text = Localization.Instance["expDesc"];
    }

    //点击关闭
    void CloseAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
    //点击获取
    void GetRewardAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Mails with gold or attachments send getcmd, and a mail with neither sends delcmd. In
        // every case the view is then handed back through UIManager.Enqueue.
        if (emailDetailMsg.hasgold)
        {
            NetManager.Instance.SendBusinessContent(emailDetailMsg.getcmd, true);
        }
        else if (emailDetailMsg.hasattach)
        {
            NetManager.Instance.SendBusinessContent(emailDetailMsg.getcmd, true);
        }
        else
        {
            NetManager.Instance.SendBusinessContent(emailDetailMsg.delcmd, true);
        }
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    public void Init(EmailDetailMsg msg)
    {
        emailDetailMsg = msg;
        taskName.text = msg.mailTitle;
        taskDesc.text = "　　"+msg.mailDesc;
        // The gold branch wins when a mail has both gold and attachments, so its reward items are
        // not built.
        if (msg.hasgold)
        {

            goldNum.text = msg.goldNum;
            GetText.text = "领取";
            goldimage.gameObject.SetActive(true);
            reward.gameObject.SetActive(false);
        }
        else if (msg.hasattach)
        {
            GetText.text = "领取";
            reward.gameObject.SetActive(true);
            goldimage.gameObject.SetActive(false);
            itemParent.ClearChild();
            // Rows are laid out left to right with a 40-unit gap, at x = (item width + 40) * i, so
            // 80-wide items sit at 0, 120 and 240. A null rewardList builds no rows.
            float width = 40;
            for (int i = 0;msg.rewardList != null && i < msg.rewardList.Count;i++)
            {
                GameObject item = Instantiate(rewardItem);
                // Each copy is activated, so it shows whatever the template's own active state.
                item.SetActive(true);
                RectTransform itemRT = item.transform as RectTransform;
                itemRT.SetParent(itemParent);
                itemRT.anchoredPosition = new Vector2((itemRT.sizeDelta.x + width) * i,0);
                ShopItem shopItem = item.GetComponent<ShopItem>();
                shopItem.UpdateItemView(msg.rewardList[i]);
            }
        }
        else {
            GetText.text = "删除邮件";
            goldimage.gameObject.SetActive(false);
            reward.gameObject.SetActive(false);
            //请求红点更新
            EventCenter.HandleGameEvent(GameEventType.GAME_MANAGE_HIDE_SOMEONE_RED_POINT, 2);
        }
    }
}
