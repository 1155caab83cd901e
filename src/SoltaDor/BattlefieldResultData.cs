/*
 * Holds per-player PVP data keyed by a long id, plus both sides' scores.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class BattlefieldResultData
    {
        public Dictionary<long, PVPPlayerData> dictData;
        public int myScore = 0;
        public int enemyScore = 0;
    }
}
