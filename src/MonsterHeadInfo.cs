using UnityEngine;

/// <summary>
/// The values are sparse and explicit, so gaps such as 10 or 13 are not members and casting them
/// gives an unnamed value.
/// </summary>
public enum MonsterType
{
   Beast=8,//野兽
    BIRD=9,//鸟类
    BUGS=12,//虫豸
   JHH=14,//江湖人 喽啰
    LOOKER =16, //旁观者 
   CW1=18,//财务
    CW2 = 19//财务
}
/// <summary>
/// This is a struct, so copies are independent, and Target is a reference that is null until it is
/// set.
/// </summary>
public struct MonsterHeadInfo
{
	public Transform Target;
	public float ModelH;
	public string Name;
    public string NpcID;
    public bool showBlood;//是否显示血量
    /// <summary>
    /// This is a fraction of health, and it is read only when showBlood is true.
    /// </summary>
    public float currentHpPercent;
    public int mGradeType;
    public bool showTeam;//判断是否是队伍里的人
    /// <summary>
    /// The level is held as a string rather than a number, so compare or sort it only after
    /// converting.
    /// </summary>
    public string monsterLV;//怪物的等级
    public MonsterType monsterType;//怪物的类型

}
