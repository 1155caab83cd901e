namespace SoltaDor
{
    /// <summary>
    /// Constants of the battle logic's angle math.
    /// </summary>
    public static class Global
    {
        public const double DegreeToRad = System.Math.PI / 180.0;
    }
}
