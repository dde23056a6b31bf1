/*
 * Builds an achievement reply from fields already split apart: field 0 is the numeric message
 * type, field 1 a success flag, field 2 a description, and field 3 a '^'-separated list of
 * entries, each turned into an AchieveCellInfo. Missing or empty fields keep their default values,
 * and taskList is never null.
 */
using System;
using System.Collections.Generic;


public class AchievementMsg : IMsg
{
	private NetMessageType netType;
	public NetMessageType MsgID 
	{
		get{ return netType;}
	}
	
	public bool Succeed
	{
		set;
		get;
	}
	
	public string RetDesc
	{
		set;
		get;
	}
	
	public List<AchieveCellInfo> taskList
	{
		private set;
		get;
	}
	
	public AchievementMsg (string[] cts)
	{
		if (cts.Length > 0 && !String.IsNullOrEmpty(cts [0])) {
			netType = (NetMessageType)int.Parse (cts [0]);
		}
		
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			// Any nonzero number counts as success, so "2" gives true and "0" gives false; a
			// non-numeric field makes int.Parse throw.
			Succeed = int.Parse (cts [1]) != 0 ? true : false;
		}
		
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			RetDesc = cts [2];
		}
		
		taskList = new List<AchieveCellInfo> ();
		
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			string[] tip = cts[3].Split('^');
			for(int i = 0;i < tip.Length;i++)
			{
				// Empty pieces are skipped, so "a^^b^" yields only two entries.
				if(!string.IsNullOrEmpty(tip [i]))
				  taskList.Add(new AchieveCellInfo(tip[i]));
			}

		}
	}
	
}
