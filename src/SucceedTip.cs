/*
 * Confirmation popup whose only button returns the popup's object to UIManager under its prefab
 * path.
 */
using UnityEngine;
using UnityEngine.UI;

public class SucceedTip : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Communication/SucceedTip";

    public Button sureButton;
	// Use this for initialization
	void Start ()
    {
        sureButton.onClick.AddListener(SureButton);
	}

    private void SureButton()
    {
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
	
}
