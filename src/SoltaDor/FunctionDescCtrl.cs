/*
 * Controller for the function description panel. On show it takes a ConfFunction from the show
 * data and copies its name, description and unlock text into the panel's widgets, loading the icon
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniCore;
using msg;


namespace SoltaDor
{
    public class FunctionDescCtrl : BaseCtrl
    {
        private FunctionDescPanel m_panel = null;
        private ConfFunction m_cfgFun = null;

        public override void Init()
        {
            base.Init();

            m_panel = this.Panel as FunctionDescPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            // A direct cast, so show data of any other type throws here.
            m_cfgFun = (ConfFunction)data;

            ImageLoader.LoadSpriteAsync(m_cfgFun.icon, m_panel.imgIcon);
            m_panel.txtName.text = m_cfgFun.name;
            m_panel.txtDesc.text = m_cfgFun.desc;
            m_panel.txtUnlockDesc.text = m_cfgFun.unlockDesc;
        }
    }
}
