/*
 * Keeps the most recently awoken CoroutineUtil in a static field; Instance calls
 * DontDestroy.LoadDontDestroy when none is stored and returns whatever Awake has stored by then.
 */
using UnityEngine;

public class CoroutineUtil : MonoBehaviour
{
	#region 单例
	static CoroutineUtil instance=null;
	public static CoroutineUtil Instance
	{
		get{
            if (instance == null)
            {
                DontDestroy.LoadDontDestroy();
            }
			return instance;
		}
	}
	
	void Awake()
	{
		instance=this;
	}
	#endregion
}
