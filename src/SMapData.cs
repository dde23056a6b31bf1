using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scene's map: one row of the mapDvalue table, tab-separated: scene, map width and height,
/// world offset x and y, map image, then the place names as "key~x~y" entries joined by '^'.
/// </summary>
public class SMapData
{
    public string Scenename;
    public float Mapx;
    public float Mapy;
    public float Dvaluex;
    public float Dvaluey;
    public string mapImagePath;
    public Dictionary<string, Vector2> CountryNameDic = new Dictionary<string, Vector2>();

    public SMapData(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0) Scenename = cts[0];
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1])) Mapx = float.Parse(cts[1]);
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2])) Mapy = float.Parse(cts[2]);
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3])) Dvaluex = float.Parse(cts[3]);
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4])) Dvaluey = float.Parse(cts[4]);
        if (cts.Length > 5) mapImagePath = cts[5];
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            foreach (string entry in cts[6].Split('^'))
            {
                string[] parts = entry.Split('~');
                CountryNameDic[parts[0]] = new Vector2(float.Parse(parts[1]), float.Parse(parts[2]));
            }
        }
    }
}
