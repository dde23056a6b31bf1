/*
 * Links a team toggle to a team list view: each toggle change plays the touch sound, switches the
 * closed-state icon and runs the list's show or hide animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityTeamMenus : MonoBehaviour {

    /// <summary>
    /// Set in Start, so it stays null until this component has started.
    /// </summary>
    public static CityTeamMenus _instance;
    public Toggle teamToggle;
    public Image closeImg;//组队关闭状态图标
    public TeamListView teamListView;

    // Use this for initialization
    void Start () {
        _instance = this;

        teamToggle.onValueChanged.AddListener(LookTeamList);
    }

    public void LookTeamList(bool isOpen)
    {
        SoundManager.Instance.playTouchButtonSound();
        if (isOpen)
        {
            closeImg.enabled = false;
            teamListView.HiddenAnimation();
        }
        else
        {
            closeImg.enabled = true;
            teamListView.ShowAnimation();
        }
    }

}
