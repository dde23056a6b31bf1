/*
 * Changes scene by way of the loading scene, keeping the real target in NextSceneName for that
 * scene to read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneUtil
{
    public static string NextSceneName
    {
        get;
        private set;
    }

	public static void LoadScene(string scenename)
	{
		SceneManager.LoadScene (ConstValue.LoadSceneName);
        NextSceneName = scenename;
    }
}
