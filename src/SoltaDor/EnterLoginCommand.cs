/*
 * Handles entering login by logging the step and opening LoginPanel through the PanelManager
 * singleton.
 */
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// 进登录界面
    /// </summary>
    public class EnterLoginCommand
    {
        public static void Execute()
        {
            GameLog.Sytabex.Debug("Enter Login.");

            Singleton<PanelManager>.Instance.Open<LoginPanel>();
        }

    }
}
