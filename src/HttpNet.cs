using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// HTTP requests made as coroutines. A failed request hides the waiting view and shows the
/// network failure tip, and its callback is not called.
/// </summary>
public class HttpNet
{
    public static IEnumerator RequestGetHttp(string url, Action<string> callback)
    {
        WWW www = new WWW(url);
        yield return www;
        HandleResult(www, callback);
    }

    public static IEnumerator RequestPostHttp(string url, WWWForm form, Action<string> callback)
    {
        WWW www = new WWW(url, form);
        yield return www;
        HandleResult(www, callback);
    }

    private static void HandleResult(WWW www, Action<string> callback)
    {
        if (string.IsNullOrEmpty(www.error))
        {
            HandleContent(www.text, callback);
        }
        else
        {
            ViewUtil.HiddenNetWaitingView();
            ViewUtil.ShowFloatTip(Localization.Instance["floatText6"]);
            Debug.LogError(www.error);
        }
    }

    public static void HandleContent(string content, Action<string> callback)
    {
        if (callback != null)
        {
            callback(content);
        }
    }
}
