/*
 * Contract exposing a settable prefab path and an EnqueueModel step.
 */
using UnityEngine;

public interface IPrefabPath
{
    /*
     * 存储预制尊路径
     */
    string PrefabPath { get; set; }

    /*
     * 装进入预制制准备
     */
    void EnqueueModel();
}
