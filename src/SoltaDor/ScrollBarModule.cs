namespace SoltaDor
{
    /// <summary>
    /// 跑马灯: opens each banner while its queue holds notices and it is not playing, so queued
    /// notices play one after another.
    /// </summary>
    public class ScrollBarModule : BaseModule
    {
        public static ScrollBarModule Instance;

        /// <summary>
        /// 跑马灯可视宽度 (width of the banner's text area in view units).</summary>
        private const float BAR_WIDTH = 800f;

        public override void Init()
        {
            base.Init();
            Instance = this;
            Enable = true;
        }

        public override void Update()
        {
            base.Update();
            if (SceneModule.Instance == null || SceneModule.Instance.CfgMap == null)
            {
                return;
            }
            ShowScrollBar();
        }

        public void ShowScrollBar()
        {
            ScrollBarModel model = ScrollBarModel.Instance;
            if (model.Notices.Count > 0 && !model.IsPlayingOne)
            {
                Singleton<PanelManager>.Instance.Open<ScrollBarPanel>();
            }
            if (model.NoticesTwo.Count > 0 && !model.IsPlayingTwo)
            {
                Singleton<PanelManager>.Instance.Open<ScrollBarPanel1>();
            }
        }

        /// <summary>
        /// 文字起点: the text (centred) starts just past the right edge of the banner and
        /// scrolls to the same distance past the left edge.
        /// </summary>
        public float GetTxtX(float txtWidth)
        {
            return (BAR_WIDTH + txtWidth) / 2f;
        }
    }
}
