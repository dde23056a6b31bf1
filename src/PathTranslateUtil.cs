using UnityEngine;

public class PathTranslateUtil
{

    static public string MapConfigFilePath(int mapID)
    {
        string path = string.Empty;

#if UNITY_EDITOR
        path = string.Format("jar:file://{0}/Resources/{1}{2}.txt", Application.dataPath,"MapConfigs/",mapID);
#elif UNITY_IPHONE
            path = string.Format("file://{0}/Raw/{1}{2}.txt",Application.dataPath,"MapConfigs/",mapID );
#elif UNITY_ANDROID
		path = string.Format("jar:file://{0}/Resources/{1}{2}.txt", Application.dataPath.Replace("\\","/"),"MapConfigs/",mapID);
#endif
        return path;
    }
}
