/*
 * Reference-counted network wait overlay. Each AddRefrenceCount needs a matching
 * HiddenWaitingView, and the last one hands the view back to UIManager. The image appears after
 * 2s. Once it is shown, 5 more seconds with no new AddRefrenceCount drop the count, enqueue the
 * view and show floatText11; for example, a single call at 0s times out near 7s.
 */
using UnityEngine;
using UnityEngine.UI;

public class NetWaitingView : MonoBehaviour
{
	private int refrenceCount;

	public const string PrefabPath = "Prefabs/Common/NetWaitingView";

	private float delayTimer;

	private float timer;

	private bool isShowed;

	private Image waitImage;

	public void HiddenWaitingView()
	{
		if (refrenceCount > 0)
		{
			refrenceCount--;
			if (refrenceCount == 0)
			{
                UIManager.Instance.Enqueue(PrefabPath, gameObject);
			}
		}
	}

	public void AddRefrenceCount()
	{
		refrenceCount++;
		delayTimer = 0;
	}

    void Awake()
    {
        waitImage = transform.Find("WaitImage").GetComponent<Image>();
    }

	protected void OnEnable()
	{
		timer = 0;
		isShowed = false;
		waitImage.enabled = false;
	}

	void Update()
	{
		if (!isShowed)
		{
			timer += Time.deltaTime;
			if (timer > 2)
			{
				waitImage.enabled = true;
				isShowed = true;
			}
		}
		if (isShowed)
		{
			delayTimer += Time.deltaTime;
			if (delayTimer > 5)
			{
				refrenceCount = 0;
				
				UIManager.Instance.Enqueue(PrefabPath, gameObject);
			    ViewUtil.ShowFloatTip(Localization.Instance["floatText11"]);
			}
		}
	}
}
