using System.Collections.Generic;
using LitJson;

/// <summary>
/// The accounts that have logged in on this device, read from PlayerPrefs when the game starts
/// and written back by SaveWholeUserInfo.
/// </summary>
public class ExitUserProxy
{
    private const string PrefsKey = "ExitUserList";

    public List<ExitUserInfo> ExitUserList { get; private set; }

    public ExitUserProxy()
    {
        string saved = PlayerPrefs.GetString(PrefsKey);
        ExitUserList = string.IsNullOrEmpty(saved) ? new List<ExitUserInfo>() : JsonMapper.ToObject<List<ExitUserInfo>>(saved);
    }

    public void SaveWholeUserInfo()
    {
        PlayerPrefs.SetString(PrefsKey, JsonMapper.ToJson(ExitUserList));
        PlayerPrefs.Save();
    }
}
