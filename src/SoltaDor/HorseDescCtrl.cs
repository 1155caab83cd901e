/*
 * Shows a horse's name, description and icon from its ConfHorse row; missing or wrongly typed
 * data, or a horseSn with no row, leaves the panel showing whatever it showed before.
 */
namespace SoltaDor
{
    public class HorseDescCtrl : BaseCtrl
    {
        private HorseDescPanel m_panel;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as HorseDescPanel;
        }

        /// <summary>
        /// data is the msg.DHorse shown; its horseSn keys the ConfHorse row.
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            msg.DHorse horse = data as msg.DHorse;
            if (horse == null)
            {
                // Non-DHorse data is ignored, so the previous horse stays on screen.
                return;
            }
            ConfHorse conf = ConfHorse.Get(horse.horseSn);
            if (conf == null)
            {
                return;
            }
            m_panel.txtName.text = conf.name;
            m_panel.txtDesc.text = conf.desc;
            ImageLoader.LoadSprite(conf.icon, m_panel.imgIcon);
        }
    }
}
