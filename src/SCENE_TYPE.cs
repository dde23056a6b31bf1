public enum SCENE_TYPE 
{ 
    /// <summary>
    /// The village is 0, so it is also the default value.
    /// </summary>
    VILLAGE_TYPE = 0, //新手村
    OUT_VILLAGE_TYPE = 1, //村外
    TAVERN_TYPE = 2, //酒馆
    FIGHT_TYPE = 3 //战斗
}
