/*
 * Compares int arrays by value so that they can serve as dictionary keys. The hash XORs all
 * elements, so [3, 5] and [5, 3] both hash to 6 and are then told apart by the element-wise
 * Equals.
 */
using System.Collections.Generic;


namespace SoltaDor
{
    // 两个int做key，作为查找keyword的key
    public class KeyComparer : IEqualityComparer<int[]>
    {
        // gethashcode 2个id ^
        public int GetHashCode(int[] key)
        {
            var hashCode = 0;
            for (int i = 0; i < key.Length; i++)
            {
                hashCode ^= key[i];
            }

            return hashCode;
        }
        // 两个是否相等
        public bool Equals(int[] v1, int[] v2)
        {
            if(v1.Length != v2.Length)
            {
                return false;
            }
            for(int i =0;i < v1.Length;i++)
            {
                if(v1[i]!= v2[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

}
