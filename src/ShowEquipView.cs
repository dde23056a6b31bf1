/*
 * Lists package goods in a scrolling window. Init shows a package message, and Refresh merges new
 * data into that same message's goodsList through PackageInfoTools.AnalyzePackageData. Refresh
 * therefore needs Init to have run first.
 */
using UnityEngine.UI;
using UnityEngine;

public class ShowEquipView : MonoBehaviour
{
	public const string PrefabPath = "Prefabs/Package/ShowEquipView";

	public UIMultiScroller multiScroller;

	private PackageMsg mPackageMsg;

	public Button closeBtn;

	public Text title;

	private void Start()
	{
		title.text = Localization.Instance["ShowEquip"];
		closeBtn.onClick.AddListener(CloseView);
	}

	private void CloseView()
	{
		UIManager.Instance.Enqueue(PrefabPath, base.gameObject);
	}

	public void Init(PackageMsg packageMsg)
	{
		mPackageMsg = packageMsg;
		multiScroller.Clear();
		multiScroller.DataCount = packageMsg.goodsList.Count;
		multiScroller.Init();
		multiScroller.UpdateListItem(packageMsg.goodsList);
	}

	public void Refresh(object data)
	{
		global::PackageInfoTools.AnalyzePackageData(ref mPackageMsg.goodsList, data);
		// When the count is unchanged the existing cells are just redrawn; otherwise the scroller
		// is cleared and rebuilt for the new count.
		if (mPackageMsg.goodsList.Count == multiScroller.DataCount)
		{
			multiScroller.UpdateListItem(mPackageMsg.goodsList);
			return;
		}
		multiScroller.Clear();
		multiScroller.DataCount = mPackageMsg.goodsList.Count;
		multiScroller.Init();
		multiScroller.UpdateListItem(mPackageMsg.goodsList);
	}
}
