/// <summary>
/// Kinds of model that a scene places.
/// </summary>
public class ModelInfo
{
    public enum ModelType
    {
        NPC_TYPE,
        DOOR_TYPE,
        HOTPOINT_TYPE,
        GOODS_TYPE,
    }
}
