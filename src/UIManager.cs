/*
 * Pools UI panel instances per resource path. LoadUI hands out a pooled panel when one is waiting;
 * otherwise it instantiates the prefab, either asynchronously with a callback or synchronously
 * with a return value. Enqueue deactivates a panel and parks it under this manager for reuse,
 * creating the path's queue on first use. Release destroys every pooled panel and unloads unused
 * assets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// UI加载的管理器，使用FromResource的方式
/// </summary>
public class UIManager : MonoBehaviour
{
    #region 单例模式
    private static UIManager instance = null;
    public static UIManager Instance
    {
        get
        {
            if (instance == null)
            {
                DontDestroy.LoadDontDestroy();
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }
    #endregion

    private Dictionary<string, Queue<GameObject>> PrefabDic = new Dictionary<string, Queue<GameObject>>();

    /// <summary>
    /// 加载UI界面
    /// </summary>
    /// <param name="pathKey"></param>加载路径
    /// <param name="loaded"></param>回调函数
    public void LoadUI(string pathKey, Action<GameObject> loaded)
    {
        // A missing key and an empty queue both fall through to a fresh load.
        if (PrefabDic.ContainsKey(pathKey) && PrefabDic[pathKey].Count > 0)
        {
            GameObject obj = PrefabDic[pathKey].Dequeue();
            // A pooled panel destroyed while parked compares equal to null in Unity. It is dropped
            // and the call retries, taking the next pooled panel or loading a new one.
            if (obj != null)
            {
                obj.SetActive(true);
                // loaded may be null, in which case the panel is activated or instantiated without
                // notifying anyone.
                if (loaded != null)
                {
                    loaded(obj);
                }
            }
            else
                LoadUI(pathKey, loaded);
        }
        else
        {
            ResourceUtil.AsynLoadObject(this, pathKey, ob =>
            {
                GameObject go = Instantiate(ob) as GameObject;
                if (loaded != null)
                {
                    loaded(go);
                }
            });
        }        
    }

    
    /// <summary>
    /// 同步加载必要的UI
    /// </summary>
    public GameObject  LoadUI(string pathkey)
    {
        if (PrefabDic.ContainsKey(pathkey) && PrefabDic[pathkey].Count>0)
        {
            GameObject go = PrefabDic[pathkey].Dequeue();
            go.SetActive(true);
            return go; 
        }
        else
        {
            // The synchronous path loads through ResourceUtil.SyncLoadObject and returns a fresh
            // instance right away.
            return Instantiate(ResourceUtil.SyncLoadObject(pathkey)) as GameObject;
        }
    }

    /// <summary>
    /// 回收
    /// </summary>
    public void Enqueue(string pathkey, GameObject prefab)
    {
        // Unlike ModelManager, any path is accepted, because the queue is created on demand.
        if (!PrefabDic.ContainsKey(pathkey))
        {
            Queue<GameObject> queueObject = new Queue<GameObject>();
            PrefabDic.Add(pathkey, queueObject);
        }
        PrefabDic[pathkey].Enqueue(prefab);
        // Passing false keeps the panel's local position, rotation and scale values rather than
        // its world placement.
        prefab.transform.SetParent(this.transform, false);
        prefab.SetActive(false);
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Release()
    {
        foreach (string key in PrefabDic.Keys)
        {
            Queue<GameObject> queue = PrefabDic[key];
            while (queue.Count > 0)
            {
                GameObject go = queue.Dequeue();
                Destroy(go);
            }
        }
        PrefabDic.Clear();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 重置面板预设体位置
    /// </summary>
    public void ResetUILocalPosition(GameObject ui, Transform parent)
    {
        // Passing false keeps the panel's local layout values relative to the new parent instead
        // of preserving its world placement.
        ui.transform.SetParent(parent, false);
    }
}
