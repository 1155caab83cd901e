namespace SoltaDor
{
    /// <summary>
    /// ConfStory.showType: how a story step is shown (the numbers StoryCtrl picks layouts by).
    /// </summary>
    public enum EStoryType
    {
        Dialogue = 1,
        Video = 2,
        Inbetweening = 4,
        Animation = 5,
        Dark = 6,
        Tips = 7,
        GetItem = 10,
        Chapter = 11,
    }
}
