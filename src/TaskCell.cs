/*
 * Scroller row shared by task and achievement lists. UpdateItemView accepts either a TaskCellInfo
 * or an AchieveCellInfo, fills the names, progress text and fill bar, sets the state display and
 * loads the NPC icon asynchronously. The operate button then sends the item's command through
 * SembleNotifyProxy. Task states use the values 1, 2 and 3, and achievement states use 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;


public class TaskCell : UIMultiScrollIndex
{
    public RectTransform iconbk;
    public RectTransform content;
    public Image iconImage;
    public Text npcName;
    public Text taskName;
    public Text taskState;
    public GameObject doneTask;
    public Text taskState2;
    public Text degreeText;
    public Button operateButton;
    /// <summary>
    /// ID of the item last bound, taken from taskID or achieveID depending on the data type.
    /// </summary>
    public string taskid { get; private set; }
    TaskCellInfo taskinfo;
    AchieveCellInfo achieveCellInfo;

    public Text taskProgress;
    public Image hightImage;
    public RectTransform iconRect;
    public Image degreeImage;

    void Awake()
    {
        doneTask.SetActive(false);
    }

	void Start ()
    {
        operateButton.onClick.AddListener(LookSkillInfo);
        taskProgress.text = Localization.Instance["taskProgress"];
        // The text area is stretched to the row width left beside the icon background. For
        // example, a 500-wide row with a 120-wide icon background gives 380.
        content.sizeDelta = new Vector2(transform.GetComponent<RectTransform>().rect.width - iconbk.rect.width, content.sizeDelta.y);
    }
	
	void LookSkillInfo()
    {
        SoundManager.Instance.playTouchButtonSound();
        // A bound task with a non-empty command wins. Otherwise the achievement command is sent if
        // achievement data has been bound.
        if (taskinfo != null && !string.IsNullOrEmpty(taskinfo.command))
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(taskinfo.command);
        }else if(achieveCellInfo!=null)
        {
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(achieveCellInfo.command);
        }

    }

    public override void UpdateItemView(object data)
    {
        if (data is TaskCellInfo)
        {
            taskinfo = (TaskCellInfo)data;
            taskid = taskinfo.taskID;
            npcName.text = taskinfo.npcName;
            taskName.text = taskinfo.taskName;
            taskStateType(taskinfo.taskState);
            //信念值/真气值
            degreeText.text = taskinfo.taskDegree;
            // Image.fillAmount clamps to 0..1, so DegreePercent is read as a fraction.
            degreeImage.fillAmount = taskinfo.DegreePercent;
            // The icon is hidden until its texture loads, so a recycled row does not keep showing
            // the previous item's image.
            iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, taskinfo.npcIcon, delegate (Object texture)
            {
                Texture2D getTexture = texture as Texture2D;
                Sprite sptemp = Sprite.Create(getTexture, new Rect(0, 0, getTexture.width, getTexture.height), new Vector2(0.5f, 0.5f));
                iconImage.sprite = sptemp;
                iconImage.enabled = true;
            });
        }
        else if (data is AchieveCellInfo)
        {
            achieveCellInfo = (AchieveCellInfo)data;
            taskid = achieveCellInfo.achieveID;
            // Achievement rows hide the NPC name, and the task branch does not turn it back on.
            npcName.gameObject.SetActive(false);
            taskName.text = achieveCellInfo.TaskName;
            AchieveStateType(achieveCellInfo.taskState);
            //信念值/真气值
            degreeText.text = achieveCellInfo.taskDegree + "/" + achieveCellInfo.taskID;
            degreeImage.fillAmount = achieveCellInfo.DegreePercent;
            iconImage.enabled = false;
            ResourceUtil.AsynLoadObject(this, achieveCellInfo.npcIcon, delegate (Object texture)
            {
                Texture2D getTexture = texture as Texture2D;
                Sprite sptemp = Sprite.Create(getTexture, new Rect(0, 0, getTexture.width, getTexture.height), new Vector2(0.5f, 0.5f));
                iconImage.sprite = sptemp;
                iconImage.enabled = true;
            });
        }
    }

    void taskStateType(string State)
    {
        // State 1 shows neither label, state 2 shows the done marker with its own text, and state
        // 3 shows the taskState label. State 2 leaves taskState as it was, and any other value
        // changes nothing.
        switch (State)
        {
            case "1":
                taskState.text = Localization.Instance["taskstate1"];
                taskState.enabled = false;
                doneTask.SetActive(false);
                break;
            case "2":
                doneTask.SetActive(true);
                taskState2.text = Localization.Instance["taskstate2"];
                break;
            case "3":
                doneTask.SetActive(false);
                taskState.enabled = true;
                taskState.text = Localization.Instance["taskstate3"];
                break;
        }
    }

    /// <summary>
    /// Achievements have two states: 0 hides the done marker and 1 shows it. Unlike tasks, state 0
    /// leaves taskState's enabled flag unchanged.
    /// </summary>
    void AchieveStateType(string State)
    {
        switch (State)
        {
            case "0":
                taskState.text = Localization.Instance["taskstate1"];
                doneTask.SetActive(false);
                break;
            case "1":
                doneTask.SetActive(true);
                taskState2.text = Localization.Instance["taskstate2"];
                break;
        }
    }
}
