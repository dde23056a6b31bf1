/// <summary>
/// Uses the same name as UnityEngine.Debug, so unqualified Debug in global-namespace code resolves
/// to this class. Logs go to UnityEngine.Debug only while IsDebugModel is on; DontDestroy turns it
/// off when the game starts.
/// </summary>
public class Debug
{
    public static bool IsDebugModel = true;

    public static void Log(object message)
    {
        if (IsDebugModel)
        {
            UnityEngine.Debug.Log(message);
        }
    }
    public static void LogWarning(object message)
    {
        if (IsDebugModel)
        {
            UnityEngine.Debug.LogWarning(message);
        }
    }
    public static void LogError(object message)
    {
        if (IsDebugModel)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
