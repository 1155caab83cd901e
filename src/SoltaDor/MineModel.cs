/*
 * Plain data holders: a min-max range paired with an item sn, and weekly rank fields.
 */
namespace SoltaDor
{
    using UnityEngine;

    public class QuatilyData
    {
        public int MinValue;
        public int MaxValue;
        public int ItemSn;
    }

    public class MyWeekInfo
    {
        public int rank;
        public int bBoom;
        public int mBoom;
    }
}
