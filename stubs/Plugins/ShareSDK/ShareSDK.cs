// Stand-in for the ShareSDK sign-in plugin (namespace cn.sharesdk.unity3d): third-party sign-in (WeChat, QQ,
// Facebook, Google) can't be had here. Every request is answered, on the next frame as the native SDK
// answers, with a failed response that says the service is not available.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { Facebook = 10, Twitter = 11, GooglePlus = 14, WeChat = 22, QQ = 24 }

    public enum ResponseState { Begin = 0, Success = 1, Fail = 2, Cancel = 3 }

    public abstract class ShareSDKImpl { }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;
        int lastRequest;

        /// <summary>No platform's client is installed here.</summary>
        public bool IsClientValid(PlatformType type) { return false; }

        public int Authorize(PlatformType type) { return Answer(authHandler, type); }

        public int GetUserInfo(PlatformType type) { return Answer(showUserHandler, type); }

        /// <summary>Nothing was authorised, so there is no auth info.</summary>
        public Hashtable GetAuthInfo(PlatformType type) { return new Hashtable(); }

        int Answer(EventHandler handler, PlatformType type)
        {
            int reqID = ++lastRequest;
            StartCoroutine(Fail(handler, reqID, type));
            return reqID;
        }

        IEnumerator Fail(EventHandler handler, int reqID, PlatformType type)
        {
            yield return null;
            if (handler != null)
            {
                handler(reqID, ResponseState.Fail, type, new Hashtable { { "msg", type + " sign-in is not available" }, { "stack", "" } });
            }
        }
    }
}
