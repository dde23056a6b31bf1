/*
 * A button bound to one CommandInfo. A click plays a sound, locks the button for one second and
 * sends the command.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperateButton : MonoBehaviour
{
	public const string PrefabPath = "Prefabs/Package/OperateButton";

	public Button operateButton;

	public Text operateText;

    public Text descText;

    private CommandInfo cmdInfo;

    private void Start()
	{
		this.operateButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.CmdOperate));
	}

	private void CmdOperate()
	{
		SoundManager.Instance.playTouchButtonSound();
		// Re-enabled by Invoke one second later, so taps within that second send no further
		// command. Invoke finds ActiveBtn by its name string, so renaming that method breaks the
		// unlock.
		this.operateButton.interactable = false;

		this.Invoke("ActiveBtn", 1f);
		ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(this.cmdInfo.Command);
	}

	private void ActiveBtn()
	{
		this.operateButton.interactable = true;
	}

	public void Init(CommandInfo cmd)
	{
		this.cmdInfo = cmd;
		this.operateText.text = this.cmdInfo.CmdTitle;
        this.descText.text = cmd.extraDesc;

    }
}
