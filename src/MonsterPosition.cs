/*
 * Per-object data for monster AI: an AI mode, an end point for wandering and a range for tracing;
 * trace objects draw a translucent red sphere of that radius in the editor.
 */
using UnityEngine;

/// <summary>
/// AI类型。巡逻，徘徊，追踪，静止不动等情况
/// </summary>
public enum AIEnum
{
    MONSTER_NONE_AI,
    MONSTER_PATROL_AI,
    MONSTTER_TRACE_AI,
    MONSTER_WANDER_AI,
}

public class MonsterPosition : MonoBehaviour
{
    public AIEnum aiEnum;

    public Transform originTran { get; private set; }

    [Tooltip("徘徊npc的终止点")]
    public Transform targetTran;

    [Tooltip("追踪npc的活动范围")]
    public int radius;

    public void Awake()
    {
        originTran = transform;
    }

    private void OnDrawGizmos()
    {
        if (aiEnum == AIEnum.MONSTTER_TRACE_AI)
        {
            // Gizmos draw in edit mode, where Awake has not run, so originTran is set here too.
            if (originTran == null)
                originTran = transform;

            Gizmos.color = new Color(1, 0, 0, 0.2f);
            Gizmos.DrawSphere(originTran.position, radius);
        }
    }
}
