/*
 * Darkens or restores the whole scene through one global shader float. Start and UpdateLuminance
 * write 1 - lum to _InvertGlobalLum, and End writes back the stored s_invertGlobalLum value.
 */
using System.Collections.Generic;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 实现全局亮度变化
    /// </summary>
    public class BlackScreen
    {
        private static float s_invertGlobalLum; // 亮度值 用于关闭黑屏时亮度恢复

        private static int s_invertGlobalLumId; // ShaderId

        // 所有使用模型3D阴影#pragma shader_feature _GLOBALLUMINANCE_OFF的shader均为_GLOBALLUMINANCE_OFF
        private const string GLOBALLUMINANCE_OFF_KEYWORD = "_GLOBALLUMINANCE_OFF"; // 关闭globalLuminance功能
        private static HashSet<Material> m_excludeMtrls = new HashSet<Material>(); // 排除的材质
        private static HashSet<UnitHpBar> m_hpBars = new HashSet<UnitHpBar>(); // hpBar

        static BlackScreen()
        {
            // The property id is looked up once here, so every later global write reuses the
            // cached int instead of the string name.
            s_invertGlobalLumId = Shader.PropertyToID("_InvertGlobalLum");
        }

        // 开始黑屏效果
        public static void Start(float lum, List<GameObject> excludeGO)
        {
            UpdateLuminance(lum);
        }

        // 更新shader的globalLuminance
        public static void UpdateLuminance(float lum)
        {
            // The value is inverted before it is written, so lum 0.3 stores 0.7 and lum 1 stores
            // 0.
            Shader.SetGlobalFloat(s_invertGlobalLumId, 1f - lum);
        }

        // 结束黑屏效果
        public static void End()
        {
            Shader.SetGlobalFloat(s_invertGlobalLumId, s_invertGlobalLum);
        }
    }
}
