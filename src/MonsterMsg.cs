/*
 * Parses a scene-monster reply into MonsterInfo records. After the type, success and description
 * fields, field 3 holds '^'-separated entries. MonsterInfo splits each entry on '~' into ID, name,
 * model key, grade, head state, level, position, command, follow ID and monster type. Names and
 * descriptions are localized when their key exists in the localization table.
 */
using System.Collections.Generic;
using System.Globalization;

public class MonsterMsg : IMsg
{

	private NetMessageType netType = NetMessageType.RET_QUERY_SCENE_MONSTERS_ID ;
	public MonsterMsg (string[] cts)
	{
		if(cts.Length > 0 && (!string.IsNullOrEmpty(cts[0]))){
			netType = (NetMessageType)int.Parse(cts[0]);
		}
		
		if(cts.Length > 1 && (!string.IsNullOrEmpty(cts[1]))){
			Succeed = int.Parse(cts[1]) == 0 ? false : true;
				
		}
		
		if(cts.Length > 2 && (!string.IsNullOrEmpty(cts[2]))){
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[2])){
				RetDesc = Localization.Instance[cts[2]];
				} else {
				RetDesc = cts[2];
			}
				
				
		}
		// SMonsterList is created only when field 3 is non-empty, so readers must handle null.
		if(cts.Length > 3 && (!string.IsNullOrEmpty(cts[3]))){
			SMonsterList = new List<MonsterInfo>();
			string[] playerDetailInfo = cts[3].Split('^');
			for(int i = 0; playerDetailInfo != null && i < playerDetailInfo.Length; ++i){

				if(!string.IsNullOrEmpty(playerDetailInfo[i])){

					MonsterInfo info = new MonsterInfo(playerDetailInfo[i]);
					SMonsterList.Add(info);
				}
			}
		}
	}
	public NetMessageType MsgID { get { return netType; } }
	public bool Succeed { get; set; }
	public string RetDesc { get; set; }
	public List<MonsterInfo> SMonsterList {get; private set;}
}

public class MonsterInfo
{
	public enum MonsterGradeType
	{
		NORMAL_GRADE_TYPE=1,
		ELITE_GRADE_TYPE=2,
		YINYING_GRADE_TYPE=3,
		BOSS_GRADE_TYPE=4,
		SPECIAL_MONSTER_TYPE=99
	}
	public MonsterInfo(string content)
	{
		string[] cts=content.Split('~');
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			MonsterID=cts[0];
		}
	
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			// The name part is either key or key^argument. "k" becomes the localized text of k,
			// and "k^5" formats that text with 5. An unknown key keeps the raw part, and any other
			// part count leaves MonsterName null.
			string[] names = cts[1].Split('^');			
			if(names.Length == 1){
				if(Localization.Instance.contentKeyValueDic.ContainsKey(names[0])){
					MonsterName=Localization.Instance[names[0]];
				} else {
					MonsterName = cts[1];
				}
			} 
			if(names.Length == 2){
				if(Localization.Instance.contentKeyValueDic.ContainsKey(names[0])){
					MonsterName = string.Format(Localization.Instance[names[0]],names[1]);
				} else {
					MonsterName = cts[1];
				}
				
			}
			
		}
		
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{
			ModelIDKey=cts[2];
		}
		
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			// The grade is stored both as the enum and as the raw int; C# casts an undefined value
			// such as 5 to the enum without error.
			MGradeType=(MonsterGradeType)(int.Parse(cts[3]));			
			monsterGradeType = int.Parse(cts[3]);
		}
		if(cts.Length>4 && !string.IsNullOrEmpty(cts[4]))
		{
			MStateType =(NpcHeadFunc)int.Parse(cts[4]);
		}
		
		if(cts.Length>5 && !string.IsNullOrEmpty(cts[5]))
		{
			LV=cts[5];
		}
		
		if(cts.Length>6 && !string.IsNullOrEmpty(cts[6]))
		{
			// The position is x*y*z, parsed with the invariant culture so '.' works as the decimal
			// point in any locale.
			string[] poss = cts[6].Split('*');
			if(poss.Length>1)
				MonPos = new UnityEngine.Vector3(float.Parse(poss[0], CultureInfo.InvariantCulture),float.Parse(poss[1], CultureInfo.InvariantCulture),float.Parse(poss[2], CultureInfo.InvariantCulture));
		}
				
		if(cts.Length>7 && !string.IsNullOrEmpty(cts[7]))
		{
			MonsterCommond=cts[7];
		}
		if(cts.Length>8 && !string.IsNullOrEmpty(cts[8]))
		{
			followId = cts[8];
		}
		if(cts.Length > 9 && !string.IsNullOrEmpty(cts[9]))
		{
			// The type stays at its default when field 9 is missing.
			type = (MonsterType)int.Parse(cts[9]);
		}
	}
	public string MonsterID {get;private set;}
	public string MonsterName {get;private set;}	
	public string ModelIDKey {get;private set;}	   
	public MonsterGradeType MGradeType{get;private set;}
	public NpcHeadFunc MStateType{get;set;}
	public int monsterGradeType{get;set;}
	public string LV {get;private set;}
	public UnityEngine.Vector3 MonPos{get;private set;}
	public string MonsterCommond{get;private set;}
	public string followId {get; set;}
	public MonsterType type{get;set;}
}
