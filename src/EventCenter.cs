using System.Collections.Generic;

/// <summary>
/// Sends game events to the IGameEvent listeners and server messages to the INetEvent listeners.
/// Each dispatch runs over a copy of the list, so a handler may add or remove listeners (a view
/// pooled or opened) while it runs; a listener removed meanwhile is skipped.
/// </summary>
public static class EventCenter
{
    private static readonly List<IGameEvent> gameEvents = new List<IGameEvent>();
    private static readonly List<INetEvent> netEvents = new List<INetEvent>();

    public static void AddGameEvent(IGameEvent listener)
    {
        if (!gameEvents.Contains(listener))
        {
            gameEvents.Add(listener);
        }
    }

    public static void RemoveGameEvent(IGameEvent listener)
    {
        gameEvents.Remove(listener);
    }

    public static void AddNetEvent(INetEvent listener)
    {
        if (!netEvents.Contains(listener))
        {
            netEvents.Add(listener);
        }
    }

    public static void RemoveNetEvent(INetEvent listener)
    {
        netEvents.Remove(listener);
    }

    public static void HandleGameEvent(GameEventType type, object data = null)
    {
        foreach (IGameEvent listener in gameEvents.ToArray())
        {
            if (gameEvents.Contains(listener))
            {
                listener.HandleEvent(type, data);
            }
        }
    }

    public static void HandleNetEvent(IMsg msg)
    {
        if (msg == null)
        {
            return;
        }
        foreach (INetEvent listener in netEvents.ToArray())
        {
            if (netEvents.Contains(listener))
            {
                listener.HandleEvent(msg);
            }
        }
    }
}
