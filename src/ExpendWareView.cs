/*
 * Confirmation dialog for an AddType request. Init shows the message text and picks a localized
 * title by type, and the confirm button sends the matching command string through
 * SembleNotifyProxy. Both buttons finish by handing the dialog back through UIManager.Enqueue with
 * its prefab path.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ExpendWareView : MonoBehaviour 
{
	public const string PrefabPath = "Prefabs/Package/ExpendWareView";
	public Button cnacleButton;
	public Button sureButton;
	public Text title;
	public Text content;
	private ExpendWareMsg thisMsg;
	void Start () 
	{
		cnacleButton.onClick.AddListener(CancleButton);
		sureButton.onClick.AddListener(SureButton);
		cnacleButton.GetComponentInChildren<Text>().text = Localization.Instance["Cancle"];
		sureButton.GetComponentInChildren<Text>().text = Localization.Instance["Makesure"];
	}
	public void Init(ExpendWareMsg msg)
	{
		thisMsg = msg;
		content.text = thisMsg.mainDesc;
		// Types outside the four cases leave the title unchanged.
		switch (msg.Addtype)
		{
			case AddType.ck:
				title.text = Localization.Instance["kccktitle"];
				break;
			case AddType.pmconfirm_desc:
				title.text = Localization.Instance["kcpmtitle"];
				break;
			case AddType.gsconfirm_desc:
				title.text = Localization.Instance["kcgstitle"];
				break;
			case AddType.bgconfirm_desc:
				title.text = Localization.Instance["kcbgtitle"];
				break;
			default:
				break;
		}
	}
	void CancleButton()
	{
		UIManager.Instance.Enqueue(PrefabPath,gameObject);
	}
	void SureButton()
	{

		// Reads the message stored by Init, so Init must run before confirm. A type not listed
		// here sends nothing but still closes the dialog.
		switch(thisMsg.Addtype)
		{
			case AddType.ck:
				ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("kcck");
				break;
			case AddType.pmconfirm_desc:
				ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("pmck");
				break;
			case AddType.gsconfirm_desc:
				ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("gsck");
				break;
			case AddType.bgconfirm_desc:
				ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("bgck");
				break;
			default:
				break;
		}
		UIManager.Instance.Enqueue(PrefabPath,gameObject);
	}
}
