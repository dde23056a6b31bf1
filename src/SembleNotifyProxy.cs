/// <summary>
/// Sends a plain command to the business server: a request the screens make by its text, or the
/// command that a server message or an NPC's head function carries.
/// </summary>
public class SembleNotifyProxy
{
    public void RequestCommond(string cmd)
    {
        NetManager.Instance.SendBusinessContent(cmd);
    }

    public void RequestNpcFuncCommon(string command)
    {
        NetManager.Instance.SendBusinessContent(command);
    }
}
