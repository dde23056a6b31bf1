/*
 * Repair screen for equipment. It shows currency, the list of items to repair, the total repair
 * cost and the equipped items next to a hero model rendered by a separate camera. Init stores the
 * VulcanFixMsg, and later repair results from the event system are merged into its fixCellList
 * before the list is rebuilt. "Fix all" sends the command stored in the message.
 */
using UnityEngine.UI;
using UnityEngine;

public class VulcanFixView : MVCBehavior
{
	public const string PrefabPath = "Prefabs/Package/VulcanFixView";

	public RoleHasEquiped roleHasEquiped;

	public Button closeButton;

	public Text moneyText;

	public Text diamondText;

	public Button fixAllButton;

	public UIMultiScroller multiScroller;

	private VulcanFixMsg vFixMsg;

	public Text vulcanFixTitle;

	public Text fixAllText;

	public Text fixAllSpend;

	private HeroRenderCamera heroCamer;

	/// <summary>
	/// Repair results update both the list and the equipped-item durability. The body-equip refresh
	/// leaves the result false.
	/// </summary>
	public override bool HandleEvent(GameEventType eventtype, object data)
	{
		bool result = false;
		switch (eventtype)
		{
		case GameEventType.GAME_FIX_EQUIPMENT_INFO:
			result = true;
			HandleFixInfo(data as FixEquipmentMsg);
			RefreshEquipDurability(data as FixEquipmentMsg);
			break;
		case GameEventType.GAME_REFRESH_BODY_EQUIP_INFO_EVENT:
			RefreshBodyEquips(data as UnWearEquipMsg);
			break;
		}
		return result;
	}

	/// <summary>
	/// For each repaired entry, finds the cell with the same ID, copies in its new naijiudu and
	/// fixSpend, and lowers the shown total by the cell's old fixSpend. For example, a total of 300
	/// with an old spend of 120 shows 180. The total must already hold an integer string.
	/// </summary>
	private void HandleFixInfo(FixEquipmentMsg msg)
	{
		moneyText.text = msg.money;
		diamondText.text = msg.diamond;
		for (int i = 0; i < msg.fixEveryInfo.Count; i++)
		{
			FixCellInfo fixCellInfo = msg.fixEveryInfo[i];
			for (int j = 0; j < vFixMsg.fixCellList.Count; j++)
			{
				FixCellInfo fixCellInfo2 = vFixMsg.fixCellList[j];
				if (fixCellInfo.ID == fixCellInfo2.ID)
				{
					fixCellInfo2.naijiudu = fixCellInfo.naijiudu;
					fixAllSpend.text = (int.Parse(fixAllSpend.text) - int.Parse(fixCellInfo2.fixSpend)).ToString();
					fixCellInfo2.fixSpend = fixCellInfo.fixSpend;
					// Writes the entry back into the list, which matters if FixCellInfo is a value
					// type.
					vFixMsg.fixCellList[j] = fixCellInfo2;
					break;
				}
			}
		}
		multiScroller.Clear();
		multiScroller.DataCount = vFixMsg.fixCellList.Count;
		multiScroller.Init();
		multiScroller.UpdateListItem(vFixMsg.fixCellList);
	}

	private void RefreshBodyEquips(UnWearEquipMsg msg)
	{
		roleHasEquiped.RefreshBodyEquips(msg);
	}

	private void RefreshEquipDurability(FixEquipmentMsg msg)
	{
		roleHasEquiped.RefreshEquipDurability(msg);
	}

	private void Start()
	{
		closeButton.onClick.AddListener(Close);
		fixAllButton.onClick.AddListener(FixAll);
		vulcanFixTitle.text = Localization.Instance["vulcanFixTitle"];
		fixAllText.text = Localization.Instance["fixAllText"];
	}

	private void Close()
	{
		SoundManager.Instance.playTouchButtonSound();
		// The hero camera is destroyed on close and rebuilt on the next Init.
		if (heroCamer != null && heroCamer.gameObject.activeSelf)
		{
			Object.Destroy(heroCamer.gameObject);
			heroCamer = null;
		}
		UIManager.Instance.Enqueue(PrefabPath, base.gameObject);
	}

	private void FixAll()
	{
		SoundManager.Instance.playTouchButtonSound();
		// Sends nothing when the repair list is empty.
		if (vFixMsg.fixCellList.Count > 0)
		{
			ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(vFixMsg.fixAllCmd.Command);
		}
	}

	public void Init(VulcanFixMsg msg)
	{
		vFixMsg = msg;
		moneyText.text = vFixMsg.money;
		diamondText.text = vFixMsg.diamond;
		multiScroller.Clear();
		multiScroller.DataCount = vFixMsg.fixCellList.Count;
		multiScroller.Init();
		multiScroller.UpdateListItem(vFixMsg.fixCellList);
		roleHasEquiped.Init(msg);
		fixAllSpend.text = vFixMsg.fixAllSpend;
		// Loads the render camera only when there is none or it is inactive. Otherwise the live
		// camera just re-initializes the player model.
		if (heroCamer == null || !heroCamer.gameObject.activeSelf)
		{
			ModelManager.Instance.AsynLoadModel("Prefabs/Package/HeroRenderCamera", delegate(GameObject model)
			{
				heroCamer = model.GetComponent<HeroRenderCamera>();
				heroCamer.InitCityPlayer();
			});
		}
		else
		{
			heroCamer.InitCityPlayer();
		}
	}
}
