/*
 * NPC dialogue window filled from server talk messages. Each Refresh overload records the NPC id
 * and fills the name, words and half-length portrait. NpcTalkMsg then shows either the command
 * list or the naming panel; NpcTaskTalkMsg shows the task panel plus commands. Closing sends the
 * talk-end message for the recorded id and returns the window to the UI pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class NpcTalkView : MonoBehaviour
{

    public const string PrefabPath = "Prefabs/NpcTalk/NpcTalkView";
    //半身像
    public Image halfIconImage;
    //npcName
    public Text nameText;
    //npc描述
    public Text descText;
    //关闭按钮
    public Button closeButton;
    //命名视图
    public NamedView ndView;
    //一般npc对话
    public GameObject normalTalk;
    //任务npc对话
    public GameObject taskTalk;

    //任务npc对话
    public TaskTalkView taskView;
    //按钮滚动条
    public UIMultiScroller multiScroller;

    /// <summary>
    /// Path of the last portrait that finished loading, which lets LoadIcon skip reloading the same
    /// image.
    /// </summary>
    string markIconPath;
    string talkNpcId;

    void Awake()
    {
        closeButton.onClick.AddListener(Close);

    }

    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Tells the server the talk with this NPC has ended. Refresh must have set talkNpcId first.
        NetManager.Instance.SendBusinessContent(string.Format("ugn {0}", talkNpcId), true);
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    public void Refresh(NpcTalkMsg msg)
    {
        talkNpcId = msg.tNpcInfo.npcID;
        normalTalk.SetActive(true);
        taskTalk.SetActive(false);
        nameText.text = msg.tNpcInfo.npcName;
        descText.text = msg.tNpcInfo.npcWords;

        LoadIcon(msg.tNpcInfo.npcHalfIcon);
        // Guide talk, task receive and task commit replies show the command list, and RefreshName
        // flushes any pending name submission as the naming panel is hidden. Messages with any
        // other id besides the named one only update the header, and both panels keep their
        // previous visibility.
        if (msg.MsgID == NetMessageType.RET_NPC_GUID_TALK_ID ||
            msg.MsgID == NetMessageType.RET_TASK_RECEIVE_TASK_ID ||
            msg.MsgID == NetMessageType.RET_TASK_COMMIT_TASK_ID)
        {
            multiScroller.gameObject.SetActive(true);
            ndView.gameObject.SetActive(false);
            ndView.RefreshName();
            multiScroller.Clear();
            multiScroller.DataCount = msg.cmdList.Count;
            multiScroller.Init();
            multiScroller.UpdateListItem(msg.cmdList);
        }
        else if (msg.MsgID == NetMessageType.RET_NPC_GUID_NAMED_ID)
        {
            ndView.gameObject.SetActive(true);
            multiScroller.gameObject.SetActive(false);
            ndView.Init(msg);
        }
    }

    public void Refresh(NpcTaskTalkMsg msg)
    {
        talkNpcId = msg.tNpcInfo.npcID;
        normalTalk.SetActive(false);
        taskTalk.SetActive(true);
        nameText.text = msg.tNpcInfo.npcName;
        descText.text = msg.tNpcInfo.npcWords;

        LoadIcon(msg.tNpcInfo.npcHalfIcon);

        //设置任务
        taskView.Init(msg);

        //设置命令
        multiScroller.Clear();
        // The scroller is cleared, given its count and initialised before items are bound, the
        // same order used for every list in these views.
        multiScroller.DataCount = msg.cmdList.Count;
        multiScroller.Init();
        multiScroller.UpdateListItem(msg.cmdList);
    }

    private void LoadIcon(string iconPath)
    {
        // markIconPath is set only inside the load callback, so a second request for a path still
        // loading starts another load. The image stays hidden until a load finishes.
        if (!iconPath.Equals(markIconPath))
        {
            halfIconImage.enabled = false;

            ResourceUtil.AsynLoadObject(this, iconPath, delegate (Object texture)
            {
                Texture2D getTexture = texture as Texture2D;
                // The sprite covers the whole texture with a centred pivot.
                Sprite sptemp = Sprite.Create(getTexture, new Rect(0, 0, getTexture.width, getTexture.height), new Vector2(0.5f, 0.5f));
                halfIconImage.sprite = sptemp;
                halfIconImage.enabled = true;
                markIconPath = iconPath;
            });
        }
        else
        {
            halfIconImage.enabled = true;
        }
    }

}
