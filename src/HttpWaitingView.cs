using UnityEngine;
using UnityEngine.UI;

public class HttpWaitingView:MonoBehaviour
{

	    public  const string PrefabPath = "Prefabs/Common/HttpWaitingView";
		float timer;

		public void HiddenWaitingView()
		{
			UIManager.Instance.Enqueue(PrefabPath, gameObject);
		}

		private void OnEnable()
		{
			// Destroys the object 3s after every enable, even if it was already returned to the
			// pool by HiddenWaitingView.
			Destroy (gameObject, 3);
		}
}
