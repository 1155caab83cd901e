using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace SoltaDor
{
    /// <summary>
    /// The four show types are mutually exclusive screen modes from 0 to 3.
    /// </summary>
    public class EquipConst
    {
        /// <summary>
        /// 装备页面显示道具包类型
        /// </summary>
        public const int EquipShowTypeBag = 0;

        /// <summary>
        /// 装备页面显示身上装备类型
        /// </summary>
        public const int EquipShowTypeBody = 1;

        /// <summary>
        /// 装备页面显示可选择装备类型
        /// </summary>
        public const int EquipShowTypeAdd = 2;

        /// <summary>
        /// 装备页面显示空类型
        /// </summary>
        public const int EquipShowTypeNone = 3;

        /// <summary>
        /// 金币Sn
        /// </summary>
        public const int EquipItemSn = 9999;

        /// <summary>
        /// 装备item类型获取途径
        /// </summary>
        public const int EquipGetPath = 9998;

        /// <summary>
        /// 点击按钮跳转类型-推荐
        /// </summary>
        public static string EquipTipsRecommend
        {
            get
            {
                // Read through SysMsgManager on every access rather than cached, so callers get
                // the message table's text at call time.
                return SysMsgManager.GetMsg(10563);
            }
        }

        /// <summary>
        /// 点击按钮跳转类型-属性转换
        /// </summary>
        public static string EquipTipsChangeProp
        {
            get
            {
                return SysMsgManager.GetMsg(10567);
            }
        }

        /// <summary>
        /// 点击按钮跳转类型-装备化
        /// </summary>
        public static string EquipTipsEquipage
        {
            get
            {
                return SysMsgManager.GetMsg(10564);
            }
        }

        /// <summary>
        /// 点击按钮跳转类型-传承
        /// </summary>
        public static string EquipTipsTrans
        {
            get
            {
                return SysMsgManager.GetMsg(10565);
            }
        }

        /// <summary>
        /// 点击按钮跳转类型-强化
        /// </summary>
        public static string EquipTipsStrengthen
        {
            get
            {
                return SysMsgManager.GetMsg(10566);
            }
        }

        /// <summary>
        /// 装备 Tips 花边-蓝色
        /// </summary>
        public const string EquipTipsBGBlue = "icon_bg_equip03";

        /// <summary>
        /// 装备 Tips 花边-绿色
        /// </summary>
        public const string EquipTipsBGGreen = "icon_bg_equip";

        /// <summary>
        /// 装备 Tips 花边
        /// </summary>
        public const string EquipTipsBG = "icon_bg_equip01";
    }
}
