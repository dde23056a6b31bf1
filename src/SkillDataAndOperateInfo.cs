/// <summary>
/// What a touch on a quick-bar skill hands on: the skill's table row and the slot that was touched.
/// </summary>
public class SkillDataAndOperateInfo
{
    public SkillDataAndOperateInfo(SkillData skillData, OperateInfo oInfo)
    {
        SkillData = skillData;
        OperateInfo = oInfo;
    }

    public SkillData SkillData { get; private set; }
    public OperateInfo OperateInfo { get; private set; }
}
