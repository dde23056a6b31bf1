// Stand-in for MiniJSON, the JSON helper shipped with the ShareSDK plugin: it hands on to LitJson.
using System.Collections;
using LitJson;

public class MiniJSON
{
    /// <summary>A Hashtable (or any other value) as JSON text.</summary>
    public static string jsonEncode(object json)
    {
        return JsonMapper.ToJson(json);
    }
}
