/*
 * Handles entering the lobby; at present it only writes a debug log line.
 */
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// 进大厅
    /// </summary>
    public class EnterLobbyCommand
    {
        public static void Execute()
        {
            GameLog.Sytabex.Debug("Enter Lobby.");
        }
    }
}
