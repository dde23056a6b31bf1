/*
 * Builds a list of task targets, each a scene ID and a world position. The text constructor first
 * stores the whole raw reply in PlayerPrefs under the user's unique ID, then parses it. The other
 * two constructors wrap targets already built and leave Succeed and RetDesc unset. In parsed
 * replies, field 3 lists targets separated by '~', each read by TaskTarget as scene^x^y^z.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class TaskTargetMsg:IMsg
{
	private NetMessageType messageType=NetMessageType.RET_TASK_STATE_INFO_ID;
	public TaskTargetMsg(string content)
	{
		PlayerPrefs.SetString(UserData.Instance.UserUniqueID,content);
		string[] cts=content.Split('|');
		Init(cts);
	}
	public TaskTargetMsg(TaskTarget taskPos)
	{
		taskTargetList=new List<TaskTarget>();
		taskTargetList.Add(taskPos);
	}
	public TaskTargetMsg(TaskTarget[] taskPos)
	{
		taskTargetList=new List<TaskTarget>();
		for (int i = 0; i < taskPos.Length; i++) {
			taskTargetList.Add(taskPos[i]);
		}
	}
	
	public NetMessageType MsgID{get{return messageType;}}
	public bool Succeed{get;set;}
	public string RetDesc{get;set;}
	public  List<TaskTarget>taskTargetList{get;private set;}
	public  void Init(string[] cts)
	{
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			messageType=(NetMessageType)int.Parse(cts[0]);
		}	
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			Succeed=int.Parse(cts[1])==0?false:true;
		}	
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[2])){
				RetDesc=Localization.Instance[cts[2]];}else{
				RetDesc = cts[2];
			}
		}	
		
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			// Created only when field 3 is non-empty, so a parsed reply without targets leaves the
			// list null.
			taskTargetList=new List<TaskTarget>();
			string[] cmds=cts[3].Split('~');
			for(int i=0; i<cmds.Length; ++i)
			{
				if(!string.IsNullOrEmpty(cmds[i]))
				{
					TaskTarget cmd=new TaskTarget(cmds[i]);
					taskTargetList.Add(cmd);
				}
			}
		}

	}
}
public struct TaskTarget{
	public TaskTarget(string content){
		sceneID=string.Empty;
		targetPos=UnityEngine.Vector3.zero;
		string[] cts=content.Split('^');
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0])){
			sceneID=cts[0];
		}	
		// Content must have all four parts. For example, "s1^1.5^0^-2" gives scene s1 at (1.5, 0,
		// -2); fewer parts throw an IndexOutOfRangeException.
		targetPos=new UnityEngine.Vector3(float.Parse(cts[1], CultureInfo.InvariantCulture),float.Parse(cts[2], CultureInfo.InvariantCulture),float.Parse(cts[3], CultureInfo.InvariantCulture));
	}
	public string sceneID{get;private set;}
	public UnityEngine.Vector3 targetPos{get;private set;}
	
}
