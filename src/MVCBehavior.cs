using UnityEngine;

/// <summary>
/// Base of the views and controllers that listen to game events: enabled, it is registered with
/// EventCenter; disabled (or pooled by UIManager.Enqueue), it is taken off.
/// </summary>
public abstract class MVCBehavior : MonoBehaviour, IGameEvent
{
    /// <summary>
    /// Returns true when the event was handled; the base handles none.
    /// </summary>
    public virtual bool HandleEvent(GameEventType eventtype, object data)
    {
        return false;
    }

    public string Name
    {
        get { return name; }
    }

    protected virtual void OnEnable()
    {
        EventCenter.AddGameEvent(this);
    }

    protected virtual void OnDisable()
    {
        EventCenter.RemoveGameEvent(this);
    }
}
