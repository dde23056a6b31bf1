/*
 * Sets global runtime options and keeps its object alive across scene loads. It also saves the
 * whole user record through ExitUserProxy when the app quits or is paused. The singletons'
 * Instance getters call LoadDontDestroy to create it from its prefab on demand.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Debug.IsDebugModel = false;
		
		Application.targetFrameRate = 60;
		// Passing the component keeps its whole GameObject, and every component on it, across
		// scene loads.
		DontDestroyOnLoad (this);
	}

	/// <summary>
	/// Each call instantiates a fresh copy of the prefab; callers invoke it only when their own
	/// instance is still null.
	/// </summary>
	public static void LoadDontDestroy() {
		GameObject DontDestroy = ResourceUtil.SyncLoadObject("Prefabs/Common/Game/DontDestroy") as GameObject;
		Instantiate(DontDestroy);
	}

    private void OnApplicationQuit()
    {
        ProxyManager.Instance.RetrieveProxy<ExitUserProxy>().SaveWholeUserInfo();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Saves only when the app goes into the background, not when it resumes; on mobile this
        // can be the last chance to save before the process is killed.
        if (pauseStatus)
        {
            ProxyManager.Instance.RetrieveProxy<ExitUserProxy>().SaveWholeUserInfo();
        }
    }
}
