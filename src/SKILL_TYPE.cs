public enum SKILL_TYPE
{
    /// <summary>
    /// 0 is the normal skill and the default value.
    /// </summary>
    TYPE_SKILL_NORMAL = 0, //普通技能
    TYPE_SKILL_HELP = 1, //辅助技能
    TYPE_SKILL_SELF_DESTRUCT = 2//自爆
}
