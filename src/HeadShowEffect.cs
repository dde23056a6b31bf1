/*
 * Shows a text label that always faces the main camera and can count down. Init stores the
 * attacker and two texts, then SetCutTime starts UpdateTimer once per second. Each tick lowers the
 * count and shows "text N". When the count drops below zero, timetotal0 shows the second text and
 * stops the timer.
 */
using UnityEngine;

public class HeadShowEffect : MonoBehaviour
{
	public TextMesh timeText;
	protected Transform cameraTran;
	protected int timetotal = 0;
	protected string timeTextStr;
	protected string timeTextStr0;
	protected AbstractNpc attacker;
	protected string methodName = "UpdateTimer";

	protected void Awake()
	{
		cameraTran = Camera.main.transform;
	}

	protected void UpdateTimer()
	{

		// For example, starting from 3 the label shows 3, then ticks show 2, 1 and 0, and the
		// fourth tick calls timetotal0.
		timetotal--;
		if (timetotal >= 0)
		{
			CountDown();
		}
		else
		{
		
	        timetotal0();
		}
	}
    protected virtual  void timetotal0()
    {
        timeTextStr = timeTextStr0;
        timeText.text = timeTextStr;
    
        CancelInvoke(methodName);
    }

    protected void CountDown()
	{
		timeText.text =  timeTextStr + " " + timetotal.ToString() ;
	}

	protected void  SetCutTime(float existTime)
	{
		// Cancels any running countdown, so calling Init again restarts the timer instead of
		// adding a second one.
		if (IsInvoking(methodName))
		{
			CancelInvoke(methodName);
		}

		// Fractional times are cut down, so 2.7 gives 2; zero or less starts no timer and leaves
		// the label unchanged.
		timetotal = (int)existTime;
		if (timetotal > 0)
		{
			CountDown();
			InvokeRepeating(methodName, 1, 1);
		}
	}
	public void Init(AbstractNpc Attacker, string showContent, string showContent0, float existTime)
	{
		attacker = Attacker;
		timeTextStr = showContent;
		timeTextStr0 = showContent0;
		SetCutTime(existTime);
	}
    protected void Update()
	{
		timeText.transform.rotation = cameraTran.rotation;
	}

	void Start () {
	
	}
}
