/*
 * Reads whole text files either from a disk path or from a TextAsset loaded via ResourceUtil.
 */
using UnityEngine;
using System.IO;

public class ReadFileUtil
{

    /// <summary>
    ///  通过绝对路径读取文本文件
    /// </summary>
    static public string ReadContentByAbsolutePath(string absopath)
    {
        FileInfo file = new FileInfo(absopath);
        // Opens read-only, so the call fails if the file does not exist.
        StreamReader sr = new StreamReader(file.Open(FileMode.Open, FileAccess.Read));
        string content = sr.ReadToEnd();
        sr.Close();
        return content;
    }

    /// <summary>
    ///  读Resources文件夹文件
    /// </summary>
    static public string ReadResourcesContent(string relapath)
    {
        // The path must resolve to a TextAsset, because the result of the as-cast is dereferenced
        // directly.
        TextAsset readFile = ResourceUtil.SyncLoadObject(relapath) as TextAsset;
        return readFile.text;
    }
}
