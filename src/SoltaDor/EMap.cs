namespace SoltaDor
{
    /// <summary>
    /// ConfMap.type: the kind of a map.
    /// </summary>
    public enum EMap
    {
        Home = 1,       //主城
        PVE = 2,
        PVP = 3,
        Public = 4,     //公共场景
        TEST_REP = 5,
    }
}
