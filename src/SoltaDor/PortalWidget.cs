/*
 * A widget typed as a portal that stores which RandomRepPortal position type it represents and
 * adds no other behaviour.
 */
namespace SoltaDor
{
    public class PortalWidget : BaseWidget
    {
        private RandomRepPortal.PositionType m_positionType;

        public RandomRepPortal.PositionType PositionType
        {
            get { return this.m_positionType; }
            set { this.m_positionType = value; }
        }

        public PortalWidget()
        {
            widgetType = WidgetType.Portal;
        }
    }
}
