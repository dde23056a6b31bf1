/*
 * Door volume that sends its stored command through SembleNotifyProxy when the player enters. It
 * shows a localized name label that copies the main camera's rotation every frame, so the label
 * faces the viewer.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour
{
    private CommandInfo cmd;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(cmd.Command);
        }
    }
    void Start()
    {

    }

    public EasyFontTextMesh easyText;

    public void Init(CommandInfo data, string doorname, ModelInfo.ModelType type)
    {
        cmd = data;
        easyText.Text = Localization.Instance[doorname];
    }
    private Transform cameraTran;

    private void Awake()
    {
        cameraTran = Camera.main.transform;
    }

    void Update()
    {
        easyText.transform.rotation = cameraTran.rotation;
    }
    
}
