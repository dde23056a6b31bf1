using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On every unit model: it takes the events of the unit's animations (sound, effect, the frame
/// where a hit lands, the end of an action) and plays the status effects that hits put on units.
/// </summary>
public class AgentAnimEvents : MonoBehaviour, IActionEvent
{
    /// <summary>
    /// The effect (vfxdata row) of each status a hit can cause.
    /// </summary>
    private static readonly Dictionary<string, int> statusVfxIDs = new Dictionary<string, int>
    {
        { "yunxuan", 8008 },
        { "bingdong", 8009 },
        { "attakerspeed", 8010 },
        { "fengxing1", 8011 },
        { "poisoning", 8012 },
        { "frozendamage", 8013 },
        { "choas", 8014 },
    };

    /// <summary>
    /// Plays the status effect on the target for the given seconds.
    /// </summary>
    public void MonsterVFXBySkillID(string effectKey, Transform target, float durationOrDistance)
    {
        int vfxID;
        if (statusVfxIDs.TryGetValue(effectKey, out vfxID))
        {
            PlayVfx(vfxID, target.GetComponent<AbstractNpc>(), durationOrDistance, false);
        }
    }

    /// <summary>
    /// An existTime below 0 lets the effect stay for its own delayTime.
    /// </summary>
    private void PlayVfx(int vfxID, AbstractNpc target, float existTime, bool isOwner)
    {
        VFXData data = DataManager.Instance.RetriveVFXByID(vfxID);
        if (data == null || target == null)
        {
            return;
        }
        AbstractNpc self = GetComponent<AbstractNpc>();
        ModelManager.Instance.AsynLoadModel(data.VFXPath, (GameObject model) =>
        {
            AbstractVfx vfx = model.GetComponent<AbstractVfx>();
            model.transform.position = transform.position;
            vfx.Init(data, self, isOwner);
            vfx.Attacker(transform);
            vfx.SetTarget(target, existTime < 0 ? vfx.delayTime : existTime);
        });
    }

    public void SoundEvent(object param)
    {
        SoundManager.Instance.Play3DSFX(param as string, gameObject);
    }

    /// <summary>
    /// The effect (vfxdata id) of the unit's attack, played on the unit it attacks; the local
    /// player owns the effects of its own attacks.
    /// </summary>
    public void EffectEvent(object param)
    {
        AbstractNpc self = GetComponent<AbstractNpc>();
        AbstractNpc target = self.mAttackTarget != null ? self.mAttackTarget.GetComponent<AbstractNpc>() : self;
        PlayVfx(int.Parse(param.ToString()), target, -1, self is CityPlayer);
    }

    /// <summary>
    /// The frame where the local player's attack lands: its skill's hurt is reported.
    /// </summary>
    public void HurtCalculateEvent(object param)
    {
        AbstractNpc self = GetComponent<AbstractNpc>();
        if (self is CityPlayer && !string.IsNullOrEmpty(self.currentSkillID))
        {
            EventCenter.HandleGameEvent(GameEventType.GAME_REPORT_CALCULATE_HURT_EVENT, DataManager.Instance.RetriveSkillByID(self.currentSkillID));
        }
    }

    public void ActionEndEvent(object param)
    {
        GetComponent<AbstractNpc>().PlayAction(ActionParamEnum.IDLE);
    }
}
