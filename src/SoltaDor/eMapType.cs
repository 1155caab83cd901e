namespace SoltaDor
{
    /// <summary>
    /// ConfPublicScene.type: the kind of a town or public scene (and the values of
    /// ConfFunction.eStage). Numbered like EMap, so the main town is 1 in both.
    /// </summary>
    public enum eMapType
    {
        MainMap = EMap.Home,    //主城
        ChallengeMap = 6,       //挑战地图
    }
}
