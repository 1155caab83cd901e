using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// ColorConst 颜色常量
    /// </summary>
    public class ColorConst
    {
        // 文字颜色
        public static Color text { get { return new Color((float)247 / 255, (float)236 / 255, (float)220 / 255); } }

        // 系统颜色
        public static Color sys { get { return new Color((float)142 / 255, (float)132 / 255, 0); } }

        // 错误颜色
        public static Color error { get { return new Color((float)204 / 255, (float)29 / 255, (float)29 / 255); } }

        // 黄颜色
        public static Color title { get { return new Color((float)217 / 255, (float)188 / 255, (float)106 / 255); } }

        // 浅灰颜色
        public static Color gray { get { return new Color((float)178 / 255, (float)178 / 255, (float)178 / 255); } }

        // 深灰颜色
        public static Color black { get { return new Color((float)50 / 255, (float)50 / 255, (float)50 / 255); } }

        // 红色
        public static Color red { get { return new Color((float)171 / 255, (float)43 / 255, (float)43 / 255); } }
    }
}
