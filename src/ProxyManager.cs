using System;
using System.Collections.Generic;

/// <summary>
/// Holds the one long-lived instance of each proxy. All of them are created when the manager
/// starts, and those that take server messages are registered with EventCenter at once, so that no
/// reply is missed.
/// </summary>
public class ProxyManager
{
    private static ProxyManager instance;
    public static ProxyManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ProxyManager();
                instance.Init();
            }
            return instance;
        }
    }

    private readonly Dictionary<Type, object> proxies = new Dictionary<Type, object>();

    private void Init()
    {
        Add(new WalkerProxy());
        Add(new TeamProxy());
        Add(new ChatProxy());
        Add(new CommunicationProxy());
        Add(new SembleNotifyProxy());
        Add(new ExitUserProxy());
        Add(new LoginProxy());
        Add(new FightProxy());
        Add(new SceneInfoProxy());
        Add(new PlayerStateAttriProxy());
        Add(new EquipPackageProxy());
        Add(new ForgeProxy());
        Add(new PrestageProxy());
    }

    private void Add(object proxy)
    {
        proxies[proxy.GetType()] = proxy;
        INetEvent listener = proxy as INetEvent;
        if (listener != null)
        {
            EventCenter.AddNetEvent(listener);
        }
    }

    public T RetrieveProxy<T>() where T : class
    {
        return (T)proxies[typeof(T)];
    }
}
