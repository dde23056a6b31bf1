/// <summary>
/// Numbering starts at 1, so a default or zero-initialised field holds no named difficulty.
/// </summary>
public enum GamePlayType
{
    GAME_NORMAL_TYPE = 1,//普通

    GAME_NIGHTMARE_TYPE = 2,//噩梦
    GAME_HELL_TYPE = 3//地狱
}
