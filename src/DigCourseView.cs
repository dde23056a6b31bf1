/*
 * Shows a bar that fills over two seconds each time the view is enabled, then sends the command
 * from the NpcStateInfo given to Init and returns the view to the UI pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class DigCourseView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/DigCourseView";

    public Image slideValue;

    private NpcStateInfo stateinfo;

    private float timer;
    private bool finish;
    /// <summary>
    /// Seconds for the bar to fill; after 0.5 seconds the fill is 0.5 / 2 = 0.25.
    /// </summary>
    private float timeLimit=2;
    void OnEnable()
    {
        // Enabling resets the bar, timer and flag, so a pooled view starts from empty each time it
        // is reused.
        slideValue.fillAmount = 0;
        timer = 0;
        finish = false;
    }


    public void Init(NpcStateInfo info)
    {
        stateinfo = info;
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer > 0 && !finish)
        {
            slideValue.fillAmount = timer / timeLimit;

            if (timer > timeLimit)
            {
                // finish stops the request from being sent again on later frames while the object
                // is still active.
                finish = true;
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestNpcFuncCommon(stateinfo.command);
                UIManager.Instance.Enqueue(PrefabPath, gameObject);
            }
        }
    }
}
