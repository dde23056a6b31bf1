using UnityEngine;

/// <summary>
/// Moves its unit along a path of its own: a leap in a parabola of the given height onto a target
/// (the monster is told when it lands), or a knockback straight away from an attacker.
/// </summary>
public class Trajectory : MonoBehaviour
{
    private Vector3 from;
    private Vector3 to;
    private float height;
    private float duration;
    private float elapsed;
    private bool moving;
    private bool isLeap;

    /// <summary>
    /// Leaps onto the target's position at the given speed, rising to the given height.
    /// </summary>
    public void Init(Transform target, float height, float speed)
    {
        Begin(target.position, height, speed, true);
    }

    /// <summary>
    /// Knockback: pushes the target the given distance away from the attacker.
    /// </summary>
    public void JiTui(Transform target, Transform attacker, float distance)
    {
        Vector3 direction = attacker != null ? target.position - attacker.position : -target.forward;
        direction.y = 0;
        if (direction == Vector3.zero)
        {
            direction = -target.forward;
        }
        Begin(target.position + direction.normalized * distance, 0, distance * 5, false);
    }

    private void Begin(Vector3 destination, float height, float speed, bool leap)
    {
        from = transform.position;
        to = destination;
        this.height = height;
        float length = Vector3.Distance(from, to);
        duration = speed > 0 ? length / speed : 0;
        elapsed = 0;
        isLeap = leap;
        moving = true;
    }

    void Update()
    {
        if (!moving)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
        Vector3 pos = Vector3.Lerp(from, to, t);
        pos.y += height * 4 * t * (1 - t);
        transform.position = pos;
        if (t >= 1)
        {
            moving = false;
            if (isLeap)
            {
                Monster monster = GetComponent<Monster>();
                if (monster != null)
                {
                    monster.Arrive(true);
                }
            }
        }
    }
}
