namespace SoltaDor
{
    /// <summary>
    /// Panel life-cycle events that BasePanel broadcasts through Messenger&lt;BasePanel&gt;; they are
    /// the UIEvent codes.
    /// </summary>
    public static class PBEvent
    {
        public const int PanelShow = (int)UIEvent.OnShow;
        public const int PanelHide = (int)UIEvent.OnHide;
        public const int PanelStart = (int)UIEvent.OnInit;
        public const int PanelDestroy = (int)UIEvent.OnDeInit;
    }
}
