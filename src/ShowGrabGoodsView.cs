using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Lists the goods found in an opened box, taken from GoodsOpenBoxMsg.
/// </summary>
public class ShowGrabGoodsView : MonoBehaviour
{
	public const string PrefabPath = "Prefabs/Package/ShowGrabGoodsView";

	public Button closeButton;

	public UIMultiScroller multiScroller;

	private GoodsOpenBoxMsg boxMsg;

	private void Awake()
	{
		closeButton.onClick.AddListener(Close);
	}

	private void Close()
	{
		// Closing raises two events carrying the box's sGoodsID, so Close needs Init to have
		// stored boxMsg.
		EventCenter.HandleGameEvent(GameEventType.GAME_CITY_REMOVE_GOODS_EVENT, boxMsg.sGoodsID);
		EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_HIDDEN_EVENT, boxMsg.sGoodsID);
		UIManager.Instance.Enqueue(PrefabPath, base.gameObject);
	}

	public void Init(GoodsOpenBoxMsg msg)
	{
		boxMsg = msg;
		multiScroller.Clear();
		multiScroller.DataCount = msg.goodsList.Count;
		multiScroller.Init();
		multiScroller.UpdateListItem(msg.goodsList);
	}
}
