/*
 * Fills an NPC task dialogue from NpcTaskTalkMsg: the description, with the taskDegree text
 * appended when it is set, the exp and gold amounts, a row of cloned reward items, and a scroller
 * of the offered commands.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskTalkView : MonoBehaviour {

    public Text taskDescText;
    public Text expText;
    public Text goldText;
    public GameObject rewardItem;
	public Transform itemParent;
	public UIMultiScroller multiScroller;

	public void Init(NpcTaskTalkMsg msg)
	{
        // For description "X" and taskDegree "1/3" the text is X, a blank line, then 1/3 wrapped
        // in a yellow rich-text color tag.
        taskDescText.text = string.IsNullOrEmpty(msg.taskInfo.taskDegree) ? msg.taskInfo.taskDesc : string.Format("{0}\n\n<color=yellow>{1}</color>",
                                msg.taskInfo.taskDesc, msg.taskInfo.taskDegree);
        expText.text = msg.taskInfo.rewardExp;
        goldText.text = msg.taskInfo.rewardGold;

        float itemWidth = 40f;

        itemParent.ClearChild();
        for (int i = 0; i < msg.taskInfo.rewardList.Count; i++)
        {
            GameObject go = Instantiate<GameObject>(rewardItem);
            go.SetActive(true);

            RectTransform rt = go.transform as RectTransform;
            rt.SetParent(itemParent);
            rt.localScale = Vector3.one;
            // Items are spaced by their width plus 40, so a width of 60 gives x positions 0, 100,
            // 200.
            rt.anchoredPosition = new Vector2((rt.sizeDelta.x + itemWidth) * i, 0);

            ShopItem item = go.GetComponent<ShopItem>();
            item.UpdateItemView(msg.taskInfo.rewardList[i]);
            
        }

		// The command scroller is rebuilt each time in clear, count, init, fill order.
		multiScroller.Clear ();
		multiScroller.DataCount = msg.cmdList.Count;
		multiScroller.Init ();
		multiScroller.UpdateListItem<CommandInfo>(msg.cmdList);
	}
}
