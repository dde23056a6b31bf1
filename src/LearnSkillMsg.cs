/// <summary>
/// Parses a skill-learning reply with a fixed message type: Succeed is true only for flag 1. On
/// success, field 2 must be key^key, and both keys are localized and formatted into RetDesc;
/// otherwise field 2 is kept raw. Field 3 is the skill ID.
/// </summary>
public class LearnSkillMsg : IMsg {

	public NetMessageType MsgID { get { return NetMessageType.RET_LEARN_SKILL_ID ; } }
	public bool Succeed { get; set; }
	
	public string RetDesc { get; set; }
	
	public string skillID { get; private set; }

	public LearnSkillMsg (string[] cts)
	{
		if(cts.Length > 1 && (!string.IsNullOrEmpty(cts[1]))){
			Succeed = int.Parse(cts[1]) == 1 ? true : false;
		}
		
		if(cts.Length > 2 && (!string.IsNullOrEmpty(cts[2]))){
			string[] content = cts[2].Split('^');
			if(Succeed)
				RetDesc = string.Format(Localization.Instance[content[0]],Localization.Instance[content[1]]);
			else
				RetDesc = cts[2];
		}
		
		if(cts.Length > 3 && (!string.IsNullOrEmpty(cts[3]))){
			skillID = cts[3];
		}
	}
}
