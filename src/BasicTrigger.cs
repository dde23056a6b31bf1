/*
 * Base behaviour for NPC trigger volumes. While its child renderer is visible, the object turns
 * every tenth of a second to face the Player-tagged object. When that player enters the trigger,
 * the subclass hook runs first and then a random ShowAction animator trigger fires.
 */
using UnityEngine;

public class BasicTrigger : MonoBehaviour
{
    private Renderer meshRender;

    private Animator npcAnimator;

    private Transform playerTran;

    private float timer = 0f;

    private Transform myTran;

    protected NPCHeroInfo npcHeroInfo;

    void Start()
    {
        myTran = transform;
        npcAnimator = GetComponent<Animator>();
        meshRender = GetComponentInChildren<Renderer>();
    }

    void Update()
    {
        if (meshRender.isVisible)
        {
            timer += Time.deltaTime;
            if (timer > 0.1f)
            {
                timer = 0f;

                if (playerTran == null)
                {
                    // The player is looked up by tag only while none is cached, so each tick
                    // retries until one exists.
                    GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
                    if (playerObj != null)
                    {
                        playerTran = playerObj.transform;
                    }
                }

                if (playerTran != null)
                {
                    // Using its own y keeps the turn horizontal, with no tilt toward the player's
                    // height.
                    myTran.LookAt(new Vector3(playerTran.position.x, myTran.position.y, playerTran.position.z));
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HandleEnterTrigger();

            // Random.Range with ints excludes the maximum, so a count of 3 picks ShowAction0 to
            // ShowAction2. A subclass must set npcHeroInfo before the player can enter.
            npcAnimator.SetTrigger(string.Format("ShowAction{0}", UnityEngine.Random.Range(0, npcHeroInfo.ShowActionParamCount)));
        }
    }

    protected virtual void HandleEnterTrigger()
    {

    }

    public virtual void Init(object data)
    {

    }
}
