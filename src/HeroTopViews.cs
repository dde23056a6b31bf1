/*
 * Shows and maintains the floating name and health bars above models, and spawns damage-number
 * popups, in response to game events passed to HandleEvent. npcNameDic maps an NPC or player ID to
 * its ModelNameView. CreateModelHeadInfo writes to it once the bar prefab finishes loading from
 * the ModelManager pool. The HP, name and team-mark refresh methods only read it, so updates for
 * an ID whose bar has not loaded yet are ignored. tmpKeyList is a reusable scratch list used
 * during the stale-entry sweep.
 */
using System.Collections.Generic;
using UnityEngine;


public class HeroTopViews : MVCBehavior
{
    private Dictionary<string, ModelNameView> npcNameDic = new Dictionary<string, ModelNameView>();

    private Dictionary<string, NpcStateView> npcStateDic = new Dictionary<string, NpcStateView>();

    private List<string> tmpKeyList = new List<string>();


    /// <summary>
    /// Returns true when the event type is one this view handles and false otherwise. The data
    /// object is cast to the payload type each event carries.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool result = true;
        switch (eventtype)
        {
            case GameEventType.GAME_TOP_NAME_CREATE_EVENT:
                this.CreateModelHeadInfo(data);
                break;
            case GameEventType.GAME_REFRESH_PLAYER_NAME_EVENT:
                this.RefreshPlayerNameInfo();
                break;
            case GameEventType.GAME_SHOW_CUT_BLOOD_NUMBER_EVENT:
                this.CreateCutBlood(data);
                break;
            case GameEventType.GAME_REFRESH_OTHER_PLAYER_HP_EVENT:
                this.RefreshHp(data as Dictionary<string, float>);
                break;
            case GameEventType.GAME_NOTIFY_REFRESH_PLAYER_TEAMTAG_EVENT:
                this.RefreshPlayerTeammateTag(data as OtherPlayerData);
                break;
            case GameEventType.GAME_REFRESH_MPLAYER_TEAMTAG_EVENT:
                ShowTeamMark((bool)data);
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    private void CreateModelHeadInfo(object data)
    {
        MonsterHeadInfo info = (MonsterHeadInfo)data;
        //新怪物血条覆盖老怪物血条,使老怪物血条消失
        tmpKeyList.Clear();
        tmpKeyList.AddRange(npcNameDic.Keys);
        for (int i = 0; i < tmpKeyList.Count; i++)
        {
            ModelNameView nameview = npcNameDic[tmpKeyList[i]];
            // The Unity null check also catches views that were destroyed. A bar is treated as
            // stale if it is hidden or if its target is missing or hidden.
            if (nameview == null || !nameview.gameObject.activeSelf || nameview.followTransform == null || !nameview.followTransform.gameObject.activeSelf)
            {
                npcNameDic.Remove(tmpKeyList[i]);
                tmpKeyList.RemoveAt(i);
                // Steps back so the key that shifted into slot i is not skipped. For example, with
                // keys [a,b,c] and b stale, b is removed at index 1, i drops to 0, and the next
                // pass checks c at index 1.
                i--;
            }
        }
        // A second create for an ID that already has a live bar hands the old bar back to the pool
        // before the new one is requested.
        if (npcNameDic.ContainsKey(info.NpcID))
        {
            ModelNameView oldnameview = npcNameDic[info.NpcID];
            if (oldnameview != null && oldnameview.gameObject.activeSelf)
            {
                ModelManager.Instance.Enqueue(ModelNameView.PrefabPath, oldnameview.gameObject);
            }
            npcNameDic.Remove(info.NpcID);
        }
        ModelManager.Instance.AsynLoadModel(ModelNameView.PrefabPath, 
            delegate (GameObject ui)
        {
            // Each loaded bar is parented under this view, which makes it a sibling of every other
            // bar.
            ui.transform.SetParent(transform);
            ui.name = string.Format("血条:{0}", info.NpcID);
            ModelNameView monsterui = ui.GetComponent<ModelNameView>();
            // Another create for the same NpcID may have finished loading first, since the
            // duplicate check runs before the load; its bar goes back to the pool.
            ModelNameView prevview;
            if (npcNameDic.TryGetValue(info.NpcID, out prevview) && prevview != null && prevview.gameObject.activeSelf)
            {
                ModelManager.Instance.Enqueue(ModelNameView.PrefabPath, prevview.gameObject);
            }
            // Plain assignment rather than Add, so an entry written by a racing load is
            // overwritten instead of throwing.
            npcNameDic[info.NpcID] = monsterui;
            monsterui.Init(info);
        });
    }

    /// <summary>
    /// Only the local player's own bar is renamed, and only if it exists.
    /// </summary>
    private void RefreshPlayerNameInfo()
    {
        if (npcNameDic.ContainsKey(UserData.Instance.UserUniqueID))
        {
            npcNameDic[UserData.Instance.UserUniqueID].ChangeName(UserData.Instance.UserName);
        }
    }


    private void CreateCutBlood(object data)
    {
        BloodInfo info = (BloodInfo)data;
        ModelManager.Instance.AsynLoadModel("Prefabs/Common/HeadView/CutBlood",
            delegate (GameObject ui)
        {
            // Damage numbers go under this view's parent and are not tracked in any dictionary.
            ui.transform.parent = transform.parent;
            CutBlood cutbood = ui.GetComponent<CutBlood>();
            cutbood.Init(info);
        });
    }

    private void RefreshHp(Dictionary<string, float> dic)
    {
        foreach (KeyValuePair<string, float> pair in dic)
        {
            // The second test uses Unity's bool conversion, which skips entries whose view has
            // since been destroyed.
            if (npcNameDic.ContainsKey(pair.Key) && npcNameDic[pair.Key])
            {
                npcNameDic[pair.Key].ChangeBlood(pair.Value);
            }
        }
    }

    private void RefreshPlayerTeammateTag(OtherPlayerData mp)
    {
        ModelNameView tagView = null;
        if (npcNameDic.TryGetValue(mp.playerID, out tagView))
        {
            if (mp.teamState)
            {
                tagView.ShowTeamMark();
            }
            else
            {
                tagView.HiddenTeamMark();
            }
        }
    }
    /// <summary>
    /// Shows or hides the team mark on the local player's own bar, keyed by UserUniqueID instead of
    /// a player payload.
    /// </summary>
    public void ShowTeamMark(bool isTeam)
    {
        ModelNameView tagView = null;
        if (npcNameDic.TryGetValue(UserData.Instance.UserUniqueID, out tagView))
        {
            if (isTeam)
            {
                tagView.ShowTeamMark();
            }
            else
            {
                tagView.HiddenTeamMark();
            }
        }
    }
}
