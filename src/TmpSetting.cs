/*
 * Hooks the closeMusic button to CloseMusicAction on start; that handler's body is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TmpSetting : MonoBehaviour
{
    public Button closeMusic;

    void Start()
    {
        closeMusic.onClick.AddListener(CloseMusicAction);
    }

    void CloseMusicAction()
    {
        
    }

}
