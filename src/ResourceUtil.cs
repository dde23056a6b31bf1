/*
 * Loads Unity Resources assets synchronously or through a coroutine. The asynchronous path runs on
 * a caller-supplied MonoBehaviour, or on CoroutineUtil.Instance when none is given.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// 资源的路径的方法
/// </summary>
public class ResourceUtil
{
    /// <summary>
    /// 异步读取资源   把该工具和monobehaviour挂载的物体解耦
    /// </summary>
    static public void AsynLoadObject(MonoBehaviour ob, string objectPath, Action<UnityEngine.Object> finished)
    {
        // With a null host the coroutine runs on the shared CoroutineUtil instance; otherwise it
        // lives only as long as the supplied MonoBehaviour.
        if (ob == null)
        {
            ob = CoroutineUtil.Instance;
        }
        if (ob != null && !string.IsNullOrEmpty(objectPath))
        {
            ob.StartCoroutine(CoroutineLoad(objectPath, finished));
        }
        else
        {
            Debug.LogError(string.Format("{0}---加载有异常", objectPath));
        }

    }
    /// <summary>
    /// 异步加载资源的协程
    /// </summary>
    static public IEnumerator CoroutineLoad(string objectPath, Action<UnityEngine.Object> finished)
    {
        ResourceRequest request = Resources.LoadAsync<UnityEngine.Object>(objectPath);
        yield return request;
        if (finished != null)
        {
            UnityEngine.Object obj = request.asset;
            // When the asset is missing, an error is logged and the callback is never invoked, so
            // callers cannot rely on it firing.
            if (obj == null)
            {
                Debug.LogError(string.Format("加载的资源({0})有问题", objectPath));
            }
            else
            {
                finished(obj);
            }
        }
    }
    /// <summary>
    /// 同步读取资源
    /// </summary>
    static public UnityEngine.Object SyncLoadObject(string path)
    {
        // Returns null when nothing is found; callers must check for it.
        UnityEngine.Object obj = Resources.Load(path);
        if (obj == null)
        {
            Debug.LogError(string.Format("加载资源错误:{0}", path));
        }
        return obj;
    }

}
