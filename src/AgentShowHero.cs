using UnityEngine;

/// <summary>
/// The hero shown on the character screen: it plays one of its show actions, picked at random,
/// every few seconds.
/// </summary>
public class AgentShowHero : MonoBehaviour
{
    private Animator animator;
    private int showActionCount;

    public void Init(int showActionParamCount)
    {
        animator = GetComponent<Animator>();
        showActionCount = showActionParamCount;
        CancelInvoke("PlayShowAction");
        if (showActionCount > 0)
        {
            InvokeRepeating("PlayShowAction", 0f, 5f);
        }
    }

    void PlayShowAction()
    {
        animator.SetTrigger("ShowAction" + Random.Range(0, showActionCount));
    }
}
