/*
 * Shows a text tip over a background, fades both out, and returns the object to UIManager under
 * its prefab path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowExpTipProcess : MonoBehaviour
{
		public const string PrefabPath = "Prefabs/Task/ShowExpTiP";
		public Text taskDescText;
		public Image taskDescBk;

		public void Init(string contet)
		{
			taskDescText.text = contet;
			taskDescBk.CrossFadeAlpha(1, 1, true);
			taskDescText.CrossFadeAlpha (1, 1, true);
			// The fade-out starts 0.5s in, before the 1s fade-in finishes, and the object is
			// enqueued 1s after that.
			StartCoroutine ("ShowExpView");
		}

		IEnumerator ShowExpView()
		{
			yield return new WaitForSeconds (0.5f);
			taskDescBk.CrossFadeAlpha(0, 1, true);
			taskDescText.CrossFadeAlpha(0, 1, true);
			yield return new WaitForSeconds (1f);
			UIManager.Instance.Enqueue(PrefabPath, gameObject);
		}
}
