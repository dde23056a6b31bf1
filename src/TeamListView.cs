using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The team list beside the city screen: one row a teammate, with a mark for the leader. A row
/// asks for that teammate's details, which open the team manager ("zdgl playerID", a command
/// chosen here). CityTeamMenus folds the list away and out again.
/// </summary>
public class TeamListView : MonoBehaviour
{
    public GameObject listPanel;
    public Button[] mateButtons;
    public Text[] mateNames;
    public Image[] headerMarks;

    private List<TeamInfo> mateList = new List<TeamInfo>();

    void Awake()
    {
        for (int i = 0; i < mateButtons.Length; i++)
        {
            int index = i;
            mateButtons[i].onClick.AddListener(() => LookTeamMate(index));
        }
        Init(mateList);
    }

    /// <summary>
    /// Rows past the list's end are hidden and emptied; with no team, none is shown.
    /// </summary>
    public void Init(List<TeamInfo> teamInfoList)
    {
        mateList = teamInfoList;
        for (int i = 0; i < mateButtons.Length; i++)
        {
            bool hasMate = i < teamInfoList.Count;
            mateButtons[i].gameObject.SetActive(hasMate);
            mateNames[i].text = hasMate ? teamInfoList[i].teamName : "";
            headerMarks[i].enabled = hasMate && teamInfoList[i].isHeader;
        }
    }

    private void LookTeamMate(int index)
    {
        SoundManager.Instance.playTouchButtonSound();
        NetManager.Instance.SendBusinessContent("zdgl " + mateList[index].teamMateID, true);
    }

    public void ShowAnimation()
    {
        listPanel.SetActive(true);
    }

    public void HiddenAnimation()
    {
        listPanel.SetActive(false);
    }
}
