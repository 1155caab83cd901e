/*
 * Static numeric helpers for stage logic. The random offsets, weighted picks and splits of a total
 * all draw from the shared Singleton<StageRandom>.Instance, so each drawing call advances that one
 * sequence. Floor and Ceil cut a value to a given number of decimal places, and RotateDir turns a
 * direction within the XZ plane. The float overloads widen to double, call the double version and
 * narrow the result back.
 */
using UnityEngine;

namespace SoltaDor
{
    public static class MathHelper
    {
        /// <summary>
        /// 获取带有随机范围的某个值
        /// </summary>
        public static int GetRandomValue(int input, int range)
        {
            var value = input;
            // A range of zero or less returns input unchanged and draws no random number.
            if (range > 0)
            {
                // NextDouble is centred on 0.5 and scaled by 2 * range. With input 100, range 10
                // and a draw of 0.75, the offset is 10 * 0.25 * 2 = 5, giving 105.
                var offset = range * (Singleton<StageRandom>.Instance.NextDouble() - 0.5) * 2;
                value += (int)offset.Round(2);
            }

            return value;
        }

        /// <summary> 根据权重随机得到index </summary>
        public static int GetRandomIndexByWeights(int[] weights)
        {
            var count = weights.Length;
            // Neither of these two cases draws from StageRandom, and neither does an all-zero sum
            // below.
            if (count == 0)
            {
                return -1;
            }
            else if (count == 1)
            {
                return 0;
            }

            var allWeights = 0;
            for (var i = 0; i < count; i++)
            {
                allWeights += weights[i];
            }

            if (allWeights == 0)
            {
                return 0;
            }

            // The draw is scaled to the weight sum and compared with running totals. With weights
            // {1, 3, 6} and a draw of 0.35, random is 3, which fails against 1 and passes against
            // 4, so index 1 is chosen. Any draw that passes none of the earlier totals falls to
            // the last index.
            var random = (int)(Singleton<StageRandom>.Instance.NextDouble() * allWeights);
            var calWeight = 0;
            for (var i = 0; i < count - 1; i++)
            {
                calWeight += weights[i];
                if (random < calWeight)
                {
                    return i;
                }
            }

            return count - 1;
        }

        /// <summary>
        /// 按总数分配给多少个里面的每个数
        /// </summary>
        /// <param name="total">要分配的总值</param>
        /// <param name="count">分配个数</param>
        /// <returns></returns>
        public static int[] GetRandomValues(int total, int count)
        {
            if (count <= 0)
            {
                return new int[0];
            }

            var values = new int[count];
            var length = 0;
            // Each slot first holds a raw NextInt draw, and length is their sum, used as the
            // denominator of each slot's share.
            for (var i = 0; i < count; i++)
            {
                values[i] = Singleton<StageRandom>.Instance.NextInt();
                length += values[i];
            }

            var remainTotal = total;
            for (var i = 0; i < count - 1; i++)
            {
                var v = Mathf.FloorToInt((1.0f * values[i] / length) * total);
                values[i] = v;
                remainTotal -= v;
            }

            // The last slot takes what the floored shares left, so the slots sum to total. With
            // total 10 and draws {1, 2, 2}, the shares are 2 and 4 and the last slot gets 4.
            values[count - 1] = remainTotal;
            return values;
        }

        /// <summary>
        /// 按总数分配给多少个里面的每个数，均分
        /// </summary>
        /// <param name="total">要分配的总值</param>
        /// <param name="count">分配个数</param>
        /// <returns></returns>
        public static int[] GetAverageValues(int total, int count)
        {
            if (count <= 0)
            {
                return new int[0];
            }

            var values = new int[count];
            var value = total / count;
            var remainValue = total % count;
            for (var i = 0; i < count; i++)
            {
                values[i] = value;
            }

            // Only the last slot gets the remainder, so total 10 over 3 gives {3, 3, 4}. C#
            // division and remainder truncate toward zero, so -10 over 3 gives {-3, -3, -4}.
            values[count - 1] += remainValue;

            return values;
        }

        /// <summary>
        /// Floor 指定小数点位数
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="digits">小数点位数</param>
        public static double Floor(double value, int digits = 0)
        {
            if (digits == 0)
            {
                return System.Math.Floor(value);
            }

            var dividend = System.Math.Pow(10, digits);
            // With 1.239 and 2 digits, this gives floor(123.9) / 100 = 1.23.
            return System.Math.Floor(value * dividend) / dividend;
        }

        /// <summary>
        /// Floor 指定小数点位数
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="digits">小数点位数</param>
        public static float Floor(float value, int digits = 0)
        {
            return (float)Floor((double)value, digits);
        }

        /// <summary>
        /// Ceil 指定小数点位数
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="digits">小数点位数</param>
        public static double Ceil(double value, int digits = 0)
        {
            if (digits == 0)
            {
                return System.Math.Ceiling(value);
            }

            // With 1.231 and 2 digits this gives ceiling(123.1) / 100 = 1.24.
            var dividend = System.Math.Pow(10, digits);
            return System.Math.Ceiling(value * dividend) / dividend;
        }

        /// <summary>
        /// Ceil 指定小数点位数
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="digits">小数点位数</param>
        public static float Ceil(float value, int digits = 0)
        {
            return (float)Ceil((double)value, digits);
        }


        /// <summary> 旋转方向向量 </summary>
        public static MnVector3 RotateDir(MnVector3 dir, MnDouble radian)
        {
            // This is a 2D rotation of x and z by radians, with y forced to 0. Rotating (1, 0, 0)
            // by π/2 gives (0, 0, 1).
            var cos = (MnDouble)System.Math.Cos((double)radian);
            var sin = (MnDouble)System.Math.Sin((double)radian);
            return new MnVector3(dir.x * cos - dir.z * sin, 0, dir.x * sin + dir.z * cos);
        }
    }
}
