/*
 * Pools instantiated model GameObjects per resource path so models can be reused instead of
 * reloaded. AsynLoadModel hands out a pooled object when one is waiting, otherwise loads the
 * prefab asynchronously through ResourceUtil and instantiates it. Enqueue returns objects to the
 * pool, and Release destroys everything pooled. A path's queue is created only by AsynLoadModel,
 * so Enqueue keeps objects only for paths that were requested before.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 加载模型管理类
/// </summary>
public class ModelManager : MonoBehaviour
{
    //实例
    private static ModelManager instance = null;

    //准备加载的模型
    private Dictionary<string, Queue<GameObject>> PrefabDic = new Dictionary<string, Queue<GameObject>>();

    public static ModelManager Instance
    {
        get
        {
            // When no instance has been set, DontDestroy.LoadDontDestroy() is called and instance
            // is then returned as it stands, so the result depends on that call leading to this
            // component's Awake.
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

    public void AsynLoadModel(string prefabpath, Action<GameObject> loaded)
    {
        // A null or empty path returns without ever invoking loaded.
        if (string.IsNullOrEmpty(prefabpath))
        {
            return;
        }

        // Registering the path here is what later lets Enqueue pool objects for it.
        if (!PrefabDic.ContainsKey(prefabpath))
        {
            Queue<GameObject> queueObject = new Queue<GameObject>();
            PrefabDic.Add(prefabpath, queueObject);
        }

        if (PrefabDic[prefabpath].Count > 0)
        {
            var go = PrefabDic[prefabpath].Dequeue();
            // Pooled objects sit under this manager while idle; detaching moves them back to the
            // scene root before the caller receives them.
            go.transform.SetParent(null);
            go.SetActive(true);
            loaded(go);
            // The child named Quad is re-enabled only for reused objects, and only after the
            // callback has run; fresh instances keep whatever the prefab has.
            if (go.transform.Find("Quad"))
            {
                go.transform.Find("Quad").gameObject.SetActive(true);
            }
        }
        else
        {
            // On a pool miss the callback fires later, once the asynchronous load finishes, with a
            // new instance of the loaded prefab.
            ResourceUtil.AsynLoadObject(this, prefabpath, ob =>
            {
                GameObject go = Instantiate(ob) as GameObject;
                loaded(go);
            });
        }
    }

    #region 敌我双方模型的重用
    /// <summary>
    /// 当加载带动画的模型时，我们不会直接销毁脚下的模型，而是将模型添加到管理类的Queue中
    /// </summary>
    public void Enqueue(string pathkey, GameObject prefab)
    {
        // A queue exists only for paths already passed to AsynLoadModel.
        if (PrefabDic.ContainsKey(pathkey))
        {
            PrefabDic[pathkey].Enqueue(prefab);
            //把添加到Queue中的模型的父类设置为modelmanager
            prefab.transform.SetParent(this.transform);
            prefab.SetActive(false);
        }
        else
        {
            //如果池中没有就直接删除掉多余模型。
            Destroy(prefab);
        }
    }
    #endregion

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
        // After the pooled objects are destroyed and the table is cleared, a forced collection
        // followed by UnloadUnusedAssets lets Unity drop assets nothing references any more.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }
}
