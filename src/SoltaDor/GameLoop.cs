using System.Collections.Generic;
using UniCore;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Holds every model and module created at preload and ticks them; ApplicationMgr calls
    /// Update once a frame.
    /// </summary>
    public class GameLoop
    {
        private List<BaseModel> m_models = new List<BaseModel>();

        private List<BaseModule> m_modules = new List<BaseModule>();

        public void AddModel(BaseModel model)
        {
            m_models.Add(model);
        }

        public void AddModule(BaseModule module)
        {
            m_modules.Add(module);
        }

        /// <summary>
        /// Back to the state after preload (for a new login); models and modules stay registered.
        /// </summary>
        public void Reset()
        {
            foreach (BaseModel model in m_models)
            {
                model.Reset();
            }
            foreach (BaseModule module in m_modules)
            {
                module.Reset();
            }
        }

        /// <summary>
        /// Ticks the modules that are enabled, in the order they were added (the battle modules
        /// first), then the acts that ActMgr plays at positions.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < m_modules.Count; i++)
            {
                if (m_modules[i].Enable)
                {
                    m_modules[i].Update();
                }
            }
            Singleton<ActMgr>.Instance.Update(Time.deltaTime);
        }
    }
}
