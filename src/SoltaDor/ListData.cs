/*
 * Holds two numbers and an int-keyed msg.DNotice map, which stays null until assigned.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SoltaDor
{
    public class ListData
    {
        public int sn = 0;
        public long noticeTime = 0;
        public Dictionary<int, msg.DNotice> date;
    }
}
