/*
 * Pairs a file name with its MD5 string as two public fields.
 */
using UnityEngine;
namespace SoltaDor
{
    public class MD5Item
    {
        public string file;
        public string MD5;
    }
}
