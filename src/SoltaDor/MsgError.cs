namespace SoltaDor
{
    /// <summary>
    /// Settings window events: music and sound switches (GameSet codes) and clearing the scene
    /// (54901).
    /// </summary>
    public enum MsgError
    {
        EventPlayMusic = (int)GameSet.MusicSet,
        EventPlaySound = (int)GameSet.AudioSet,
        EventClearScene = 54901,
    }
}
