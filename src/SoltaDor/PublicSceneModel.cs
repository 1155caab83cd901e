namespace SoltaDor
{
    /// <summary>
    /// 公共场景数据. Holds nothing the client reads yet; LeaveSceneCommand clears it when a
    /// dungeon is left.
    /// </summary>
    public class PublicSceneModel : BaseModel
    {
        public static PublicSceneModel Instance;

        public override void Init()
        {
            base.Init();
            Instance = this;
        }

        public void Clear()
        {
        }
    }
}
