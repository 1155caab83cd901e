namespace SoltaDor
{
    /// <summary>
    /// Sides of a random-rep room and the state of the portal on each side. A PositionType is
    /// also the index of the portal in RepZoneInfo.m_randomRepPortals; MapInfos reads both enums
    /// as numbers.
    /// </summary>
    public class RandomRepPortal
    {
        public enum PositionType
        {
            LeftUp = 0,
            RightUp = 1,
            LeftDown = 2,
            RightDown = 3,
        }

        public enum PortalType
        {
            None = 0,
            Open = 1,
            Close = 2,
        }
    }
}
