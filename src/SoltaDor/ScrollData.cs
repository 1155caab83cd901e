/*
 * Plain holder for two long values, both starting at zero.
 */
using UnityEngine;

namespace SoltaDor
{
    public class ScrollData
    {
        public long ids = 0;
        public long Time = 0;
    }
}
