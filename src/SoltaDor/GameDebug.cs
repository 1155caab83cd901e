namespace SoltaDor
{
    /// <summary>
    /// Plain debug log of the town movement code, printed through UnityEngine.Debug.
    /// </summary>
    public static class GameDebug
    {
        public static void Log(string text)
        {
            UnityEngine.Debug.Log(text);
        }
    }
}
