/*
 * Shows the current scene name from the login proxy's game message in a text field, and starts the
 * background music saved in user data.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityName : MonoBehaviour {

    public Text cityNameText;

    // Use this for initialization
    void Start()
    {
        RefreshRoomInfo();
    }
    /**更新房间信息**/
    public void RefreshRoomInfo()
    {
        cityNameText.text = ProxyManager.Instance.RetrieveProxy<LoginProxy>().EGameMsg.SInfo.SceneName;
        SoundManager.Instance.PlayGroundMusic(UserData.Instance.BkMusic);
    }
}
