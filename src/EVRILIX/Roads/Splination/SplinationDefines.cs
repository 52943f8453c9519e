using UnityEngine;

namespace EVRILIX.Roads.Splination
{
    public enum CollisionTypeEnum
    {
        None,
        SimpleMeshTriangle,
        SimpleMeshTrapezoid,
        MeshCollision,
        BoxCollision
    }

    public enum RepeatUVTypeEnum
    {
        None,
        X,
        Y
    }

    /// <summary>
    /// Inside this namespace this enum hides EVRILIX.Roads.AxisTypeEnum.
    /// </summary>
    public enum AxisTypeEnum
    {
        X,
        Z
    }
}
