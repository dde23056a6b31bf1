/*
 * Static helpers that put transient UI on the scene's Canvas: floating tips, task and experience
 * tips, network and HTTP waiting views, a queue of option dialogs, and head-name, damage-number
 * and blood effects raised as game events or loaded as models. UI objects come from UIManager,
 * often through a load callback, and are parented under the GameObject named Canvas, which
 * InitCanvas finds and caches in a static field. floatResc and floatResc2 remember the last text
 * each floating-tip path showed, so the same text is not repeated until ClearFloatResc runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public delegate void VoidNoneParmaDelegate();
public delegate void ParamVoidDelegate(object param);

public class ViewUtil
{
    private static GameObject uiCanvasGameObject = null;
    /// <summary>
    /// Last text sent through ShowFloatTip; floatResc2 does the same for ShowSuccFloatTip.
    /// </summary>
    private static string floatResc = null;
    private static string floatResc2 = null;
    private static GameObject showTaskTipProcess = null;

    public static void ShowFloatTip(string content)
    {
        // A repeat of the last text is ignored. floatResc is set only after StartCoroutine, which
        // runs the coroutine up to its first yield at once, so ShowOneContent still sees the old
        // value; setting it first would make ShowOneContent skip the text.
        if (floatResc != content)
        {
            string[] strs = new string[1];
            strs[0] = content;
            UIManager.Instance.StartCoroutine(YieldShowTipContents(strs));
        }
        floatResc = content;
    }
    public static void ShowSuccFloatTip(string content)
    {
        if (floatResc2 != content)
        {
            string[] strs = new string[1];
            strs[0] = content;
            // Same as ShowFloatTip with its own memory, passing 1 to FloatingText.Init where that
            // path passes 0.
            UIManager.Instance.StartCoroutine(YieldShowTipContents2(strs, 1));
        }
        floatResc2 = content;
    }
    /// <summary>
    /// After this, either method can show its last text again.
    /// </summary>
    public static void ClearFloatResc()
    {
        floatResc = null;
        floatResc2 = null;
    }
    /// <summary>
    /// Shows each entry two seconds apart; entries equal to floatResc are skipped, and floatResc is
    /// not changed.
    /// </summary>
    public static void ShowFloatTips(string[] contents)
    {
        UIManager.Instance.StartCoroutine(YieldShowTipContents(contents));
    }

    /// <summary>
    /// Runs on UIManager.Instance because a static class cannot start coroutines; waits 2 seconds
    /// after each tip, including the last.
    /// </summary>
    private static IEnumerator YieldShowTipContents(string[] contents, int n = 0)
    {
        foreach (string content in contents)
        {
            ShowOneContent(content, n);
            yield return new WaitForSeconds(2f);
        }
    }
    private static IEnumerator YieldShowTipContents2(string[] contents, int n = 0)
    {
        foreach (string content in contents)
        {
            ShowOneContent2(content, n);
            yield return new WaitForSeconds(2f);
        }
    }
    private static void ShowOneContent(string content,int n = 0)
    {
        // Empty text is ignored; the prefab arrives through a callback, and if no Canvas is found
        // the loaded object is left unparented and uninitialised.
        if (!String.IsNullOrEmpty(content) && floatResc != content)
        {
            UIManager.Instance.LoadUI("Prefabs/Common/FloatingTip/FloatingText", (GameObject ob) =>
            {
                InitCanvas();
                if (uiCanvasGameObject != null)
                {
                    UIManager.Instance.ResetUILocalPosition(ob, uiCanvasGameObject.transform);
                    var floatingText = ob.GetComponent<FloatingText>();
                    floatingText.Init(content, n);
                }
            });
        }
    }
    private static void ShowOneContent2(string content, int n = 0)
    {
        if (!String.IsNullOrEmpty(content) && floatResc2 != content)
        {
            UIManager.Instance.LoadUI("Prefabs/Common/FloatingTip/FloatingText", (GameObject ob) =>
            {
                InitCanvas();
                if (uiCanvasGameObject != null)
                {
                    UIManager.Instance.ResetUILocalPosition(ob, uiCanvasGameObject.transform);
                    var floatingText = ob.GetComponent<FloatingText>();
                    floatingText.Init(content, n);
                }
            });
        }
    }

    public static void ShowTaskProcess(string content)
    {
        InitCanvas();
        if (!String.IsNullOrEmpty(content))
        {
            // One task tip is reused while it is active: it is re-initialised with the new text
            // instead of loading another.
            if (showTaskTipProcess == null || !showTaskTipProcess.activeSelf)
            {
                showTaskTipProcess = UIManager.Instance.LoadUI("Prefabs/Task/ShowTaskTiP");
                // Passing false keeps the prefab's local position, rotation and scale under the
                // canvas.
                showTaskTipProcess.transform.SetParent(uiCanvasGameObject.transform, false);
                showTaskTipProcess.GetComponent<ShowTaskTipProcess>().Init(content);
            }
            else if (showTaskTipProcess.activeSelf)
            {
                showTaskTipProcess.GetComponent<ShowTaskTipProcess>().Init(content);
            }
        }
    }

    public static void ShowExpProcess(string content)
    {
        InitCanvas();
        // A random point within 50 units; x is used as is and y is scaled by 4, so the tip lands
        // in x 516 to 616 and y -689 to -289, e.g. (10, -20) gives (576, -569).
        Vector2 v2 = UnityEngine.Random.insideUnitCircle * 50;
        if (!String.IsNullOrEmpty(content))
        {
            var go = UIManager.Instance.LoadUI("Prefabs/Task/ShowExpTiP");
            go.transform.SetParent(uiCanvasGameObject.transform, false);
            RectTransform rt = go.GetComponent<RectTransform>();
            rt.anchoredPosition = new Vector2(566 + v2.x, -489 + v2.y * 4);
            go.GetComponent<ShowExpTipProcess>().Init(content);
        }
    }

    private static NetWaitingView waitingView = null;
    public static void ShowNetWaitingView()
    {
        // An active view already in the scene is reused; otherwise a new one is loaded.
        waitingView = UnityEngine.MonoBehaviour.FindObjectOfType<NetWaitingView>();
        if (waitingView == null || !waitingView.gameObject.activeSelf)
        {
            var go = UIManager.Instance.LoadUI("Prefabs/Common/NetWaitingView");
            waitingView = go.GetComponent<NetWaitingView>();
        }
        // Every show call adds a reference, whether or not a view was created.
        waitingView.AddRefrenceCount();
    }
    public static void HiddenNetWaitingView()
    {
        // Only the view from the latest ShowNetWaitingView is told to hide.
        if (waitingView != null)
        {
            waitingView.HiddenWaitingView();
        }
    }
    public static Queue ShowOptionUIQueue = new Queue();

    public static void ShowOptionUI(OptionInfo info)
    {
        ShowOptionUIQueue.Enqueue(info);
        // Only the first request into an empty queue is shown at once and stays at the head
        // while open; later ones stay queued until CommonOptionUI closes the one before.
        if (ShowOptionUIQueue.Count == 1)
        {
            QueueShowOptionUI(info);
        }
    }

    /// <summary>
    /// 显示Option UI
    /// </summary>
    /// <param name="info">选项信息</param>
    public static void QueueShowOptionUI(OptionInfo info)
    {
        UIManager.Instance.LoadUI("Prefabs/Common/OptionalUI/CommonOptionUI", (GameObject ob) =>
        {
            InitCanvas();
            if (uiCanvasGameObject != null)
            {
                UIManager.Instance.ResetUILocalPosition(ob, uiCanvasGameObject.transform);

                var scriptRef = ob.GetComponent<CommonOptionUI>();
                scriptRef.Init(info);
            }
        });
    }
    private static HttpWaitingView httpView = null;
    public static void ShowHttpWaitingView()
    {
        // A new view is loaded on every call, and the one found here stays in httpView only until
        // the load callback replaces it.
        httpView = MonoBehaviour.FindObjectOfType<HttpWaitingView>();

        UIManager.Instance.LoadUI("Prefabs/Common/HttpWaitingView", (GameObject ob) =>
         {
             InitCanvas();
             if (uiCanvasGameObject != null)
             {
                 UIManager.Instance.ResetUILocalPosition(ob, uiCanvasGameObject.transform);
                 httpView = ob.GetComponent<HttpWaitingView>();
             }
         });
    }
    public static void HiddenHttpWaitingView()
    {
        if (httpView != null)
        {
            httpView.HiddenWaitingView();
        }
    }

    /// <summary>
    /// Packs the arguments into MonsterHeadInfo and raises GAME_TOP_NAME_CREATE_EVENT through
    /// EventCenter; monsterType keeps its default in this overload.
    /// </summary>
    public static void ShowMonsterName(Transform follow,string name, float h, string id,bool showBlood,float currenthp,int mGradeType,string monsterLv = null,bool showTeam = false)
    {
        MonsterHeadInfo info = new MonsterHeadInfo();
        info.ModelH = h;
        info.Name = name;
        info.Target = follow;
        info.NpcID = id;
        info.showBlood = showBlood;
        info.currentHpPercent = currenthp;
        info.mGradeType = mGradeType;
        info.showTeam = showTeam;
        info.monsterLV = monsterLv;

        EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NAME_CREATE_EVENT,info);
    }
    /// <summary>
    /// Same as the overload above but also sets monsterType; a call passing monsterLv without a
    /// MonsterType binds to the first overload.
    /// </summary>
    public static void ShowMonsterName(Transform follow, string name, float h, string id, bool showBlood, float currenthp, int mGradeType, string monsterLv,MonsterType monsterType, bool showTeam = false)
    {
        MonsterHeadInfo info = new MonsterHeadInfo();
        info.ModelH = h;
        info.Name = name;
        info.Target = follow;
        info.NpcID = id;
        info.showBlood = showBlood;
        info.currentHpPercent = currenthp;
        info.mGradeType = mGradeType;
        info.showTeam = showTeam;
        info.monsterLV = monsterLv;
        info.monsterType = monsterType;

        EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NAME_CREATE_EVENT, info);
    }

    /// <summary>
    /// Nothing is drawn here; the BloodInfo goes out as GAME_SHOW_CUT_BLOOD_NUMBER_EVENT.
    /// </summary>
    public static void ShowCutBlood(Transform follow, int index, float height, int blood, Color topColor, Color bottomColor,float times, string c = null)
    {
        BloodInfo info = new BloodInfo(follow, index, height, blood, topColor, bottomColor, times, c);
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_CUT_BLOOD_NUMBER_EVENT, info);
    }
    public static void ShowHurtDropBloodAnim(Transform target)
    {
        // The effect is placed at the target's position when loading finishes and is not parented,
        // so it stays there if the target moves; TimerEnque gets the load path and 2.
        ModelManager.Instance.AsynLoadModel("VFX/RFX_Resources/Prefabs/Fx/2_RFX_HitBlood2", (GameObject blood) => 
        {
            var enque = blood.GetComponent<TimeEnqueModel>();
            enque.TimerEnque("VFX/RFX_Resources/Prefabs/Fx/2_RFX_HitBlood2", 2);
            blood.transform.position = target.position;
        });
    }

    public static void ShowRecoverEffect(Transform target)
    {
        if (target == null)
        {
            return;
        }
        ModelManager.Instance.AsynLoadModel("VFX/FX Quest/_Mobile/Prefabs/M_3D_Recovery_03", (GameObject recover) => 
        {
            var enque = recover.GetComponent<TimeEnqueModel>();
            enque.TimerEnque("VFX/FX Quest/_Mobile/Prefabs/M_3D_Recovery_03", 4);
            // Parented to the target so it follows it, then moved onto the target's position;
            // TimerEnque gets 4 here against 2 for the blood effect.
            recover.transform.parent =target;
            recover.transform.position = target.position;
        });
    }

    private static void InitCanvas()
    {
        // A destroyed Canvas compares equal to null through UnityEngine.Object's == operator, so
        // after a scene change the next call finds the new one by name.
        if (uiCanvasGameObject == null)
        {
            uiCanvasGameObject = GameObject.Find("Canvas");
        }
    }
}
