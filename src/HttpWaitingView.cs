using UnityEngine;
using UnityEngine.UI;

public class HttpWaitingView:MonoBehaviour
{

	    public  const string PrefabPath = "Prefabs/Common/HttpWaitingView";
		float timer;

		public void HiddenWaitingView()
		{
			timer = 0;
			UIManager.Instance.Enqueue(PrefabPath, gameObject);
		}

		private void OnEnable()
		{
			// Destroys the object 3s after every enable, unless it was returned to the
			// pool by HiddenWaitingView first.
			timer = 3;
		}

		private void Update()
		{
			if (timer <= 0)
				return;
			timer -= Time.deltaTime;
			if (timer <= 0)
				Destroy (gameObject);
		}
}
