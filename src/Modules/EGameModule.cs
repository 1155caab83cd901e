namespace Modules
{
    /// <summary>
    /// Game-wide Messenger events.
    /// </summary>
    public static class EGameModule
    {
        /// <summary>
        /// The game goes back to login (WaitCtrl's timeout dialog); Main runs ReLoginCommand.</summary>
        public const int SceneReLoad = 3900;
    }
}
