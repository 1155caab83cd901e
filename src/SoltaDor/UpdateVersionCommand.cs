/*
 * Logs the step and starts the version check on UpdateManager, which StartUpCommand adds to Main.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 更新版本
    /// </summary>
    public class UpdateVersionCommand
    {
        public static void Execute()
        {
            GameLog.Sytabex.Debug("Update Version.");
            
            UpdateManager.Instance.StartCheck();            
        }

    }
}
