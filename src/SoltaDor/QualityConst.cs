/*
 * Supplies RGB colors for item quality tiers and two lookups that pick one. GetEquipColor compares
 * a rolled property value against thresholds from an equipment config, and GetColor maps a quality
 * id from 1 to 5. Every property builds a new Color on each read. Alpha is left at the Color
 * constructor's default of 1.
 */
using UnityEngine;

namespace SoltaDor
{
/// <summary>
/// 品级颜色配置
/// </summary>
public class QualityConst
{
    static public Color white
    {
        get { return new Color(0.7137255f, 0.7137255f, 0.7137255f); }
    }
    static public Color gray
    {
        get { return new Color(0.5019608f, 0.5019608f, 0.5019608f); }
    }
    static public Color green
    {
        get { return new Color(0.22352941f, 0.8784314f, 0.22352941f); }
    }
    static public Color blue
    {
        get { return new Color(0.24313726f, 0.60784316f, 0.8666667f); }
    }
    static public Color purple
    {
        get { return new Color(0.8745098f,0.24313726f, 0.9019608f); }
    }
    /// <summary>
    /// 金色
    /// </summary>
    static public Color golden
    {
        get { return new Color(0.9490196f, 0.88235295f, 0.30588236f); }
    }
    /// <summary>
    /// 橙色
    /// </summary>
    static public Color orange
    {
        get { return new Color(0.94509804f, 0.5764706f, 0.1764706f); }
    }
    /// <summary>
    /// 红色
    /// </summary>
    static public Color red
    {
        get { return new Color(0.8745098f, 0.20392157f, 0.11764706f); }
    }
    /// <summary>
    /// 溢价属性颜色
    /// </summary>
    static public Color limitRed
    {
        get { return new Color(0.98039216f, 0.23529412f, 0.23529412f); }
    }

    /// <summary>
    /// 获取当前装备品质的颜色
    /// </summary>
    /// <param name="cfgRand"></param>
    /// <param name="val"></param>
    /// <returns></returns>
    static public Color GetEquipColor(ConfEquipRandProp cfgRand, int val)
    {
        // Bounds are checked in the order white, green, blue, purple and are inclusive, so the
        // first bound the value does not exceed wins. For example, with whiteProp 10 and greenProp
        // 20, val 10 gives white and 11 gives green. Anything above purpleProp is golden. The
        // order only works if the bounds rise.
        if (val <= cfgRand.whiteProp)
            return white;
        if (val <= cfgRand.greenProp)
            return green;
        if (val <= cfgRand.blueProp)
            return blue;
        if (val <= cfgRand.purpleProp)
            return purple;
        return golden;
    }
    
    /// <summary>
    /// 品级颜色id获取颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    static public Color GetColor(int quality)
    {
        switch (quality)
        {
            case 1: // 白色
                return white;
            case 2: // 绿色
                return green;
            case 3: // 蓝色
                return blue;
            case 4: // 紫色
                return purple;
            case 5: // 金色或者橙色
                return golden;
            // Unknown ids, such as 0 or negatives, are logged and then fall back to golden, the
            // same color as tier 5, so a caller always gets a color.
            default:
                GameLog.LinYe.Debug("品质ID不存在"+quality);
                return golden;
        }
    }
}
}
