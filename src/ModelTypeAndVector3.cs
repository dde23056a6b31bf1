/*
 * Plain holder pairing a model type with a position, both set by the constructor.
 */
using UnityEngine;
public class ModelTypeAndVector3
{
    public ModelInfo.ModelType type;
    public Vector3 v2pos;
    public ModelTypeAndVector3(ModelInfo.ModelType type,Vector3 v2pos)
    {
        this.type = type;
        this.v2pos = v2pos;
    }
}
