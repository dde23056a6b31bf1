/*
 * Shows one NPC's chat line above its head for eight seconds. ShowChat fills the text and starts
 * the timer; Update counts up while chatting, then raises the chat-remove event with the stored
 * NPC id and destroys the whole object.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 说话的内容
/// </summary>
public class ChatContentView : MonoBehaviour {
    public const string PrefabPath = "Prefabs/Common/HeadView/ChatContent";

    public const string PrefabPath1 = "Prefabs/Common/HeadView/ChatContent1";

    public Text chatText;
    public GameObject chatParent;
    private float timer=0;
    private bool isChating = false;
    private string chatNpcId = string.Empty;
	
	// Update is called once per frame
	void Update () {
        if(isChating)
        {
            timer += Time.deltaTime;
            if(timer > 8)
            {
                isChating = false;
                // The NPC id is sent so listeners can tell which NPC's bubble is gone.
                EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_CHAT_REMOVE_EVENT, chatNpcId);
                Destroy(this.gameObject);
            }
        }
	}

    /// <summary>
    /// 显示为谈内容
    /// </summary>
    public void ShowChat(NotifyChatContentMsg msg)
    {
        // A null message is ignored. A new message on a live bubble resets the timer, so the eight
        // seconds start again.
        if (msg != null)
        {
            chatText.text = msg.content;
            timer = 0;
            isChating = true;
            chatParent.SetActive(true);
            chatNpcId = msg.npcID;
        }
    }
}
