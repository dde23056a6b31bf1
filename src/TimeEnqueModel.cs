/*
 * Waits the given seconds in a coroutine on this object, then returns this GameObject to
 * ModelManager under the path.
 */
using UnityEngine;
using System.Collections;

public class TimeEnqueModel : MonoBehaviour {

    public void TimerEnque(string path, float time)
    {
        StartCoroutine(EnqueModel(path, time));
    }

    IEnumerator EnqueModel(string path, float time)
    {
        yield return new WaitForSeconds(time);
        ModelManager.Instance.Enqueue(path,gameObject);
    }
}
