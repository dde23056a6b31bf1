/*
 * Keeps named countdown timers in a static dictionary. Each timer stores its start time and total
 * seconds. Remaining time is computed on demand from DateTime.UtcNow rather than ticked, and the
 * StartTime overloads each pass zeros to the next overload up to the day-based one.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimerUtil {
	
	/// <summary>
	/// A struct, so entries read from the dictionary are copies and must be written back after
	/// changes.
	/// </summary>
	private struct UDefineTimer
	{
		private double totalSeconds;
		private System.DateTime startTimeDate;
	
		public void Start(uint secs)
		{
			totalSeconds = secs;
			startTimeDate = System.DateTime.UtcNow;
		}
	
		public int SurplusSeconds()
		{
			// Rounds up, so a timer of 10 seconds with 9.2 seconds elapsed reports 1, and it is
			// clamped to 0 once the time has run out.
			int leftSecs = Mathf.CeilToInt((float)(totalSeconds - (System.DateTime.UtcNow - startTimeDate).TotalSeconds));
			if(leftSecs < 0) leftSecs = 0;
	
            return leftSecs;
		}
	}
	
	private static Dictionary<string,UDefineTimer> totalTimerDic = new Dictionary<string,UDefineTimer>();
	
	public static void StartTime(string key,int day,int hour,int miu,int sec)
	{
		if(!totalTimerDic.ContainsKey(key))
		{
			UDefineTimer utimer = new UDefineTimer();
			totalTimerDic.Add(key,utimer);
		}
		// For example 0 days, 1 hour, 2 minutes and 5 seconds gives 3600 + 120 + 5 = 3725.
		int totalSec = day * 24 * 60 * 60 + hour*60*60 + miu*60 + sec;
		UDefineTimer timer = totalTimerDic[key];
		timer.Start((uint)totalSec);
		// Needed because timer is a copy of the struct; without this store the restart would be
		// lost.
		totalTimerDic[key] = timer;
	}
	
	public static void StartTime(string key,int hour,int miu,int sec)
	{
		StartTime(key,0,hour,miu,sec);
	}
	
	public static void StartTime(string key,int miu,int sec)
	{
		StartTime(key,0,miu,sec);
	}
	
	public static void StartTime(string key,int sec)
	{
		StartTime(key,0,sec);
	}
	//返回总的剩余时间
	public static int SurplusSeconds(string key)
	{
		// An unknown key logs an error and reports 0 seconds rather than throwing.
		if(totalTimerDic.ContainsKey(key))
		{
			return totalTimerDic[key].SurplusSeconds();
		}
		else
		{
			Debug.LogError(string.Format("不存在key为 --{0}-- 的计数器",key));
			return 0;
		}
	}
	//返回 XX:XX:XX 形式
	public static string ParseSurplusSeconds(string key)
	{
		int surplusSecond = SurplusSeconds(key);
		// For example 3725 seconds gives hour 1, minute 2, second 5 and formats as "01:02:05"; 125
		// seconds gives "02:05".
		int hour = surplusSecond / 60 / 60;
		int minute = (surplusSecond / 60) % 60;
		int second = surplusSecond % 60;
		if(hour == 0 && minute == 0 && second == 0)
		{
			return "00:00";
		}
		else if(hour>0)
		{
			return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
		}
		else
		{
			return string.Format("{0:D2}:{1:D2}", minute, second);
		}
	}
	
	public static void RemoveTimer(string key)
	{
		if (totalTimerDic.ContainsKey(key))
		{
			totalTimerDic.Remove(key);
		}
	}
	
}
