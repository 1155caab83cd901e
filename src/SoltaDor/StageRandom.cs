/*
 * Hands out values from a fixed list, either generated from a seed or supplied by the caller, by
 * stepping a cursor that wraps around. The same list and the same sequence of calls therefore give
 * the same results. NextDouble, Range and GetPointInCircle are all built on NextInt, and each of
 * their calls uses up one or two list entries.
 */
using System;
using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    ///  关凡类随机数
    /// </summary>
    public class StageRandom : Singleton<StageRandom>
    {
        public const int MAX_RANDOM_NUM = 10000;

        private const int RANDOM_COUNT = 1000;

        private int m_index;

        /// <summary>
        /// Init(List) stores the caller's list object itself, so later changes to that list change
        /// the values returned.
        /// </summary>
        private List<int> m_randomList = new List<int>();

        private int Index
        {
            get
            {
                // The cursor moves before it is read, so the first NextInt after Init returns
                // entry 1. With 1000 entries, entry 0 comes up only on the 1000th call, after the
                // wrap.
                ++m_index;
                if (m_index >= m_randomList.Count)
                {
                    m_index = 0;
                }
                GameLog.Fight.Info("NextInt Index:{0}", m_index);
                return m_index;
            }
        }

        public void Init(int seed)
        {
            m_randomList.Clear();
            UnityEngine.Random.InitState(seed);
            for (int i = 0; i < RANDOM_COUNT; i++)
            {
                // The integer Range excludes its maximum, so entries lie in 0..9999.
                m_randomList.Add(UnityEngine.Random.Range(0, MAX_RANDOM_NUM));
            }
            m_index = 0;
        }

        public void Init(List<int> lstRandom)
        {
            m_randomList = lstRandom;
            for (var i = 0; i < lstRandom.Count; i++)
            {
                GameLog.Fight.Info("Seed:{0}",lstRandom[i]);
            }
            m_index = 0;
        }

        public int NextInt()
        {
            return m_randomList[Index];
        }

        public int NextInt(int max)
        {
            // Works on the stored entry; for example, 7345 with max 10 gives 5.
            return NextInt() % max;
        }

        public MnDouble NextDouble()
        {
            // Divides by 10000 and rounds to four digits; an entry of 2500 gives 0.25.
            MnDouble r = (MnDouble)NextInt() / (MnDouble)MAX_RANDOM_NUM;
            return r.Round(4);
        }

        public int Range(int min, int max)
        {
            // Floored after the cast, so the result is in [min, max); returns min when min >= max.
            return (int)Math.Floor((double)Range((MnDouble)min, (MnDouble)max, 4));
        }

        public MnDouble Range(MnDouble min, MnDouble max, int digits = 4)
        {
            if (min >= max)
            {
                return min;
            }

            // For example, with min 2, max 5 and NextDouble 0.25, the result is 0.75 + 2 = 2.75.
            MnDouble r = NextDouble() * (max - min) + min;
            return r.Round(digits);
        }

        public MnVector3 GetPointInCircle(MnVector3 center, MnDouble radius)
        {
            // A zero radius returns before drawing, so it uses up no entries; any other radius
            // uses two, first the angle and then the length.
            if (radius == (MnDouble)0)
                return center;

            //角度采样位数4位
            MnDouble radP = Range((MnDouble)0, (MnDouble)360d, 4);
            //半径采样位数4位
            MnDouble lenP = Range((MnDouble)0, radius, 4);

            // Converts degrees to radians using π/180.
            MnDouble rad = radP * (MnDouble)0.017453292f;
            MnDouble offx = lenP * (MnDouble)Math.Cos((double)rad);
            MnDouble offz = lenP * (MnDouble)Math.Sin((double)rad);

            center.x += offx;
            center.z += offz;

            // The offset point is rounded to two digits, so results stay on a 0.01 grid.
            return center.Round(2);
        }
    }
}
