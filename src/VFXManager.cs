/*
 * Pools visual-effect GameObjects per VFXData.VFXPath. The three PlayVFX overloads all funnel into
 * LoadVFX, differing in whether a parent or a forward direction is supplied. A pooled effect is
 * reparented, positioned and activated. Enqueue parks a finished effect, inactive, under this
 * manager, and Release destroys all pooled effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//VFX特效播放管理器
public class VFXManager : MonoBehaviour
{
    private static VFXManager instance = null;
    public static VFXManager Instance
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

    private Dictionary<string, Queue<GameObject>> VFXIdlObjectDic = new Dictionary<string, Queue<GameObject>>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 播放特效(播放血溅)
    /// </summary>
    public void PlayVFX(VFXData data, Vector3 localPos, Transform parent)
    {
        LoadVFX(data, localPos, parent, null, null);
    }
    /// <summary>
    /// 播放特效（播放血球）
    /// </summary>
    public void PlayVFX(VFXData data, Vector3 worldPos)
    {
        LoadVFX(data, worldPos, null, null, null);
    }
    /// <summary>
    /// 播放特效(播放技能特效)
    /// </summary>
    public void PlayVFX(VFXData data, GameObject from, Vector3 originWorldPos, Vector3 forward)
    {
        LoadVFX(data, originWorldPos, null, forward, from);
    }
    //特效数据，特效播放出来的位置 ，特效的父对象
    private void LoadVFX(VFXData data, Vector3 pos, Transform parent, Vector3? forward, GameObject from)
    {
        // Only a path with at least one idle effect is reused.
        if (VFXIdlObjectDic.ContainsKey(data.VFXPath) && VFXIdlObjectDic[data.VFXPath].Count > 0)
        {
            GameObject go = VFXIdlObjectDic[data.VFXPath].Dequeue();
            // A null parent puts the effect at the scene root, where localPosition equals world
            // position; this is how the world-position overloads place it.
            go.transform.SetParent(parent);
            go.transform.localPosition = pos;
            // Only the skill overload passes a direction; the others keep whatever orientation the
            // effect had when it was pooled.
            if (forward.HasValue)
            {
                go.transform.forward = forward.Value;
            }
            go.SetActive(true);
        }
        else
        {
            ResourceUtil.AsynLoadObject(this, data.VFXPath, ob =>
            {
            });
        }
    }

    public void Enqueue(string path, GameObject vfx)
    {
        if (!VFXIdlObjectDic.ContainsKey(path))
        {
            Queue<GameObject> queueObject = new Queue<GameObject>();
            VFXIdlObjectDic.Add(path, queueObject);
        }
        // Idle effects are parked under this manager and disabled before being queued.
        vfx.transform.parent = this.transform;
        vfx.SetActive(false);
        VFXIdlObjectDic[path].Enqueue(vfx);
    }

    public void Release()
    {
        foreach (string key in VFXIdlObjectDic.Keys)
        {
            while (VFXIdlObjectDic[key].Count > 0)
            {
                GameObject vfx = VFXIdlObjectDic[key].Dequeue();
                Destroy(vfx);
            }
        }
        VFXIdlObjectDic.Clear();
        // Unloading and collecting after the queues are emptied lets Unity free effect assets that
        // nothing references any more.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
