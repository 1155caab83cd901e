namespace SoltaDor
{
    /// <summary>
    /// Settings window events: music and sound switches (GameSet codes) and clearing the scene
    /// (the scene reload).
    /// </summary>
    public enum MsgError
    {
        EventPlayMusic = GameSet.MusicSet,
        EventPlaySound = GameSet.AudioSet,
        // The logout of the settings window: the same reload that WaitCtrl broadcasts.
        EventClearScene = Modules.EGameModule.SceneReLoad,
    }
}
