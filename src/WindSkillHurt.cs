/*
 * Sends one skill hurt request per target for a skill area while it is enabled. Ownership is
 * decided once in Start by checking whether the parent NPC's id matches the local user, and only
 * the owner sends. hurtList holds the NpcIDs already hurt and is cleared on each enable, so a
 * re-enabled area can hit the same targets again. Teammates and followers are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindSkillHurt : MonoBehaviour
{
    bool isOwner = false;

    List<string> hurtList = new List<string>();
    private TeamProxy teamProxy = ProxyManager.Instance.RetrieveProxy<TeamProxy>();
    private FightProxy fightProxy;
    protected FightProxy mFightProxy
    {
        get
        {
            if (fightProxy == null)
            {
                fightProxy = ProxyManager.Instance.RetrieveProxy<FightProxy>();
            }
            return fightProxy;
        }
    }

    void Start()
    {
        // Needs an AbstractNpc on this object or one of its parents.
        AbstractNpc script = GetComponentInParent<AbstractNpc>();
        if (script.NpcID == UserData.Instance.UserUniqueID)
        {
            isOwner = true;
        }
    }



	private void OnEnable()
	{
        Debug.Log("AAAAAAAA");
		hurtList.Clear();
	}
	void OnTriggerEnter(Collider other)
    {
        if (!isOwner)
        {
            return;
        }

        AbstractNpc target = other.gameObject.GetComponent<AbstractNpc>();
        if (!target || teamProxy.IsTeammate(target.NpcID) || teamProxy.IsTeammate(target.followId) || target.followId == UserData.Instance.UserUniqueID)
        {
            return;
        }
        // Below player level 5 or in game level 1, only EnemyTag colliders count; at level 4, for
        // example, a NetPlayer collider sends nothing.
        if (UserData.Instance.Level < 5 || UserData.Instance.CurrentGameLevel == 1)
        {
            if (other.CompareTag("EnemyTag") && !hurtList.Contains(target.NpcID))
            {
                // The id is recorded before the request, so a second contact in the same enabled
                // period is ignored.
                hurtList.Add(target.NpcID);
                mFightProxy.RequestSkillHurt(target.NpcID, UserData.Instance.currentQuickKey.keyID);
            }
        }
        else
        {
            if ((other.CompareTag("EnemyTag") || (other.CompareTag("NetPlayer") && other.GetComponent<NetPlayer>().otherData.CurrentGameLevel != 1)) && !hurtList.Contains(target.NpcID))
            {
                hurtList.Add(target.NpcID);
                mFightProxy.RequestSkillHurt(target.NpcID, UserData.Instance.currentQuickKey.keyID);
            }
        }
    }
}
