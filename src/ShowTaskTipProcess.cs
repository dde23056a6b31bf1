/*
 * Shows a task tip, holds it for 3s, fades it out over 1s, and after 2s returns the object to
 * UIManager under its prefab path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowTaskTipProcess : MonoBehaviour
{
	    public  const string PrefabPath = "Prefabs/Task/ShowTaskTiP";
		public Text taskDescText;
		public Image taskDescBk;

		public void Init(string contet)
		{
			taskDescText.text = contet;
			taskDescBk.CrossFadeAlpha(1, 1, true);
			taskDescText.CrossFadeAlpha (1, 1, true);
			// Stopping by name first restarts the 3s hold when Init is called again while a tip is
			// showing, so only one timer enqueues the object.
			StopCoroutine ("ShowView");
			StartCoroutine ("ShowView");
		}

		IEnumerator ShowView()
		{
			yield return new WaitForSeconds (3);
			taskDescBk.CrossFadeAlpha(0, 1, true);
			taskDescText.CrossFadeAlpha(0, 1, true);
			yield return new WaitForSeconds (2);
			UIManager.Instance.Enqueue(PrefabPath, gameObject);
		}


}
