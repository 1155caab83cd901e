/*
 * Plain record of a PvP player's ids and kill and death counts.
 */
namespace SoltaDor
{
    public class PVPPlayerData
    {
        public long humanId;
        public long battleId;
        public int killCount;
        public int dieCount;
        public int data;
    }
}
