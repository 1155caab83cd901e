namespace SoltaDor
{
    /// <summary>
    /// Kind of a scene widget, set by the widget subclass (a plain BaseWidget keeps 0).
    /// </summary>
    public enum WidgetType
    {
        Barrier = 1,
        Portal = 2,
    }
}
