/*
 * Static helpers for setting the layer on a hierarchy and for parsing strings into ints.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 常用的工具函数
/// </summary>
namespace SoltaDor
{
    public class GameTool
    {
        /// <summary>
        /// 设置节点下孩子的layer
        /// </summary>
        public static void SetLayerInChildrens(GameObject go, int layer)
        {
            // Passing true includes inactive children, and the result also contains go itself.
            var trans = go.GetComponentsInChildren<Transform>(true);
            foreach (var tran in trans)
            {
                tran.gameObject.layer = layer;
            }
        }

        public static int[] ToIntArray(string[] strArr)
        {
            int n = strArr.Length;
            int[] ret = new int[n];
            for (int i = 0; i < n; i++)
            {
                // A non-numeric string throws FormatException, and a null entry becomes 0.
                ret[i] = Convert.ToInt32(strArr[i]);
            }

            return ret;
        }
    }
}
