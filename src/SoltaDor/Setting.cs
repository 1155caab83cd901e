namespace SoltaDor
{
    public static class Setting
    {
        /// <summary>
        /// Battlefield sides by team bundle id; Blue is the side created with id 2 (the one not
        /// holding the local player), which respawns at the other birth point.
        /// </summary>
        public enum TeamType
        {
            Blue = 2,
        }
    }
}
