namespace SoltaDor
{
    /// <summary>
    /// Shape of a town model's move collider, read from ConfModel.collisionType (same numbering
    /// as ModelCollisionType: a cylinder is built as a capsule).
    /// </summary>
    public enum EMoveCollisionType
    {
        Capsule = 1,
        Cube = 2,
    }
}
