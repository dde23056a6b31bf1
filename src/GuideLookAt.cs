/*
 * Guide arrow that points from the local player toward a task target. ShowGuide picks the target
 * that lies in the current scene and activates the object. Update then turns the arrow toward that
 * target every frame and, every 0.3 s, hides it once the player is within 2 units. Reaching the
 * target in the scene of the list's last entry, or receiving GAME_TASKGUIDE_HIDDEN_TALKVIEW_EVENT,
 * deletes the PlayerPrefs key named by the user's unique ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuideLookAt : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Task/Guide";
    Vector3 taskPos;
    float distance;
    float timer;
    List<TaskTarget> currentList;
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool result = true;
        switch (eventtype)
        {
            case GameEventType.GAME_TASKGUIDE_HIDDEN_TALKVIEW_EVENT:
                HiddenGuide();
                break;

            default:
                result = false;
                break;
        }
        return result;
    }

    void Update()
    {
        timer += Time.deltaTime;
        // The distance check runs about three times a second rather than every frame, and the
        // timer resets after each check.
        if (timer > 0.3f)
        {
            distance = Vector3.Distance(taskPos, UserData.Instance.myPlayer.transform.position);
            if (distance < 2.0f)
            {
                // Only the last target's scene counts as the end of the guide. Reaching a target
                // in an earlier scene just hides the arrow and keeps the saved key.
                if (UserData.Instance.CurrentSceneID.Equals(currentList[currentList.Count - 1].sceneID))
                {
                    PlayerPrefs.DeleteKey(UserData.Instance.UserUniqueID);
                }
                base.gameObject.SetActive(false);
            }
            timer = 0;
        }


        transform.rotation = Quaternion.LookRotation(taskPos - UserData.Instance.myPlayer.transform.position);
    }


    public void ShowGuide(List<TaskTarget> taskPosList)
    {
        currentList = taskPosList;
        // The first target whose sceneID matches the current scene wins. If none matches, the
        // object is left inactive and taskPos keeps its previous value.
        for (int i = 0; i < taskPosList.Count; i++)
        {
            if (UserData.Instance.CurrentSceneID.Equals(currentList[i].sceneID))
            {
                gameObject.SetActive(true);
                taskPos = currentList[i].targetPos;
                break;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void HiddenGuide()
    {
        ModelManager.Instance.Enqueue(PrefabPath, gameObject);
        PlayerPrefs.DeleteKey(UserData.Instance.UserUniqueID);
    }
}
