/*
 * Static helpers shared by UI and gameplay code. They hold no state of their own: config lookups
 * go through the Conf* tables and SysMsgManager, money reads go through PlayerModel.Instance, and
 * the delayed clean-up relies on ApplicationMgr's scheduled callbacks. Most methods build display
 * strings or lists for panels from message ids, icon names and counts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using msg;
using UniCore;

namespace SoltaDor
{
    public static class CommonUtils
    {
        /// <summary>
        /// Vector3 is a struct passed by value, so zeroing y only changes the local copies. For
        /// example, (0,5,0) and (3,0,4) give 5, the horizontal distance.
        /// </summary>
        public static float DistanceWithoutYAxis(Vector3 a, Vector3 b)
        {
            a.y = 0;
            b.y = 0;
            return Vector3.Distance(a, b);
        }

        /// <summary>
        /// Returns the summed advance widths of each character at the label's font size and style.
        /// RequestCharactersInTexture runs first so that GetCharacterInfo can find every glyph.
        /// Kerning is not counted, and an empty message returns 0.
        /// </summary>
        public static int CalculateLengthOfText(Text labContent, string message)
        {
            int totalLength = 0;

            Font myFont = labContent.font;
            myFont.RequestCharactersInTexture(message, labContent.fontSize, labContent.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, labContent.fontSize);
                totalLength += characterInfo.advance;
            }

            return totalLength;
        }

        /// <summary>
        /// The turn part and its suffix (message 21) are added only when turn is non-zero. Turn 2
        /// at level 30 gives "2" + msg21 + "30" + msg22, and turn 0 gives only "30" + msg22.
        /// </summary>
        public static string ConvLvDesc(int lvSn)
        {
            var confLvUp = ConfLevelUp.Get(lvSn);
            string str = string.Empty;
            if (confLvUp.turn != 0)
            {
                str = str + confLvUp.turn + SysMsgManager.GetMsg(21); 
            }

            str = str + confLvUp.level + SysMsgManager.GetMsg(22); 
            return str;
        }

        public static string ConvEquipDesc(int quality, int equipPart)
        {
            string str = string.Empty;
            // Quality 5 maps to message 10549, so quality 7 reads 10551.
            var cfgSysMsg = ConfSysMsg.Get(10549 + quality - 5);
            str += cfgSysMsg.data;
            // Equip part 10 maps to message 10559, and each higher part moves up by one id.
            cfgSysMsg = ConfSysMsg.Get(10559 + equipPart - 10);
            str += cfgSysMsg.data;
            return str;
        }

        /// <summary>
        /// 合并物品
        /// </summary>
        /// <param name="lstProduce"></param>
        /// <returns></returns>
        public static List<DProduce> mergeProduce(List<DProduce> lstProduce)
        {
            var dic = new Dictionary<int, DProduce>();
            for(int i = 0; i < lstProduce.Count; i++)
            {
                var pro = lstProduce[i];
                if(pro == null)
                {
                    continue;
                }

                DProduce temp = null;
                // When the sn is absent, TryGetValue leaves temp null, and the branch below adds
                // the entry.
                dic.TryGetValue(pro.sn, out temp);
                if(temp == null)
                {
                    dic.Add(pro.sn, pro);
                }
                else
                {
                    temp.num += pro.num;
                }
            }

            List<DProduce> lst = new List<DProduce>();
            foreach(var item in dic.Values)
            {
                lst.Add(item);
            }

            return lst;
        }

        public static MnDouble RandomDouble()
        {
            // The int overload of Range excludes 10000, so the result runs from 0.0000 to 0.9999
            // in steps of 0.0001.
            MnDouble randomNum = UnityEngine.Random.Range(0, 10000) / (MnDouble)(10000);
            return randomNum.Round(4);
        }

        /// <summary>
        /// Any key other than the three listed returns an empty string.
        /// </summary>
        public static string GetPropIcon(string key)
        {
            if (key == "Atk")
            {
                return "ui_equip_icon_attack";
            }
            else if (key == "Def")
            {
                return "ui_equip_icon_defense";
            }
            else if (key == "HpMax")
            {
                return "ui_equip_icon_hp";
            }
            return string.Empty;
        }

        /// <summary>
        /// Message ids follow the key order Atk, then HpMax, then Def. An unknown key returns an
        /// empty string.
        /// </summary>
        public static string GetPropName(string key)
        {
            if (key == "Atk")
            {
                return SysMsgManager.GetMsg(16024);
            }
            else if (key == "Def")
            {
                return SysMsgManager.GetMsg(16026);
            }
            else if (key == "HpMax")
            {
                return SysMsgManager.GetMsg(16025);
            }
            return string.Empty;
        }

        /// <summary>
        /// Turns milliseconds into "minutes:seconds" with no zero padding, so 125000 gives "2:5".
        /// Sub-second remainders are dropped.
        /// </summary>
        public static string TimeToDisplay(int time)
        {
            string str = string.Empty;
            int second = time / 1000;
            str = str + second % 60;
            // Removing the leftover seconds makes the division below an exact count of whole
            // minutes.
            second -= second % 60;
            str = (second / 60) + ":" + str;
            return str;
        }

        /// <summary>
        /// Adds count1 copies of str1 and then count2 copies of str2. Zero or negative counts add
        /// nothing.
        /// </summary>
        public static List<string> getLstString(string str1, int count1, string str2, int count2)
        {
            List<string> lstStr = new List<string>();
            for(int i = 0; i < count1; i++)
            {
                lstStr.Add(str1);
            }
            for (int i = 0; i < count2; i++)
            {
                lstStr.Add(str2);
            }
            return lstStr;
        }

        /// <summary>
        /// All stars share one icon. The first count stars are white and the remaining ttl - count
        /// are blue, and if count exceeds ttl only the white stars appear. The quality argument is
        /// not read.
        /// </summary>
        public static List<ImageListItemData> getLstStar(int count, int ttl, int quality)
        {
            List<ImageListItemData> lstStr = new List<ImageListItemData>();
            string str = "ui_weapon_icon_Star005";
            for (int i = 0; i < count; i++)
            {
                lstStr.Add(new ImageListItemData {strIcon = str, color = UnityEngine.Color.white});
            }
            for (int i = 0; i < (ttl - count); i++)
            {
                lstStr.Add(new ImageListItemData { strIcon = str, color = UnityEngine.Color.blue });
            }
            return lstStr;
        }

        // 统一货币类型
        public static long GetMoney(int moneyItemSn)
        {
            // The item sn is cast straight to EMoney, so the call works only when the item sn
            // equals the enum value.
            return GetMoney((EMoney)moneyItemSn);
        }

        public static void ShowMoneyNotEnough(int moneyItemSn)
        {
            PanelManager.Instance.Open<ResourceGetPanel>(moneyItemSn);
        }

        // 统一货币类型
        public static long GetMoney(EMoney type)
        {
            long ret = 0;
            // Returns 0 before player data exists, and also for any EMoney value without a case
            // below.
            if (PlayerModel.Instance.humanInfo == null) return ret;

            var money = PlayerModel.Instance.humanInfo.money;
            switch(type)
            {
                case EMoney.Coin:
                    ret = money.Coin;
                    break;
                case EMoney.Gold:
                    ret = money.Gold;
                    break;
                case EMoney.Act:
                    ret = money.Act;
                    break;
                case EMoney.Exp:
                    ret = money.Exp;
                    break;
                case EMoney.Money5:
                    ret = money.Money5;
                    break;
                case EMoney.Money6:
                    ret = money.Money6;
                    break;
                case EMoney.Money7:
                    ret = money.Money7;
                    break;
                case EMoney.Money8:
                    ret = money.Money8;
                    break;
                case EMoney.Money9:
                    ret = money.Money9;
                    break;
                case EMoney.Money10:
                    ret = money.Money10;
                    break;
                case EMoney.Money11:
                    ret = money.Money11;
                    break;
                case EMoney.Money12:
                    ret = money.Money12;
                    break;
                case EMoney.Money13:
                    ret = money.Money13;
                    break;
                case EMoney.Money14:
                    ret = money.Money14;
                    break;
                case EMoney.Money15:
                    ret = money.Money15;
                    break;
                case EMoney.Money16:
                    ret = money.Money16;
                    break;
                case EMoney.Money17:
                    ret = money.Money17;
                    break;
                case EMoney.Money18:
                    ret = money.Money18;
                    break;
                case EMoney.Money19:
                    ret = money.Money19;
                    break;
                case EMoney.Money20:
                    ret = money.Money20;
                    break;
                case EMoney.Money21:
                    ret = money.Money21;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 克隆对象，n秒后销毁
        /// </summary>
        public static void CloneObjectAndAutoRemove(GameObject effect, float delay)
        {
            // The clone is parented beside the source and then has its local transform reset, so
            // it sits at the parent's origin with unit scale whatever the source's offset was.
            var effectObj = GameObject.Instantiate(effect);
            var child = effectObj.transform;
            child.gameObject.SetActive(true);
            child.SetParent(effect.transform.parent, true);
            child.localScale = Vector3.one;
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;

            ApplicationMgr.Get().ScheduleCallback(delay, false, (a) =>
            {
                // Unity's overloaded null check is true once the clone has been destroyed
                // elsewhere, so this guard avoids destroying it twice.
                if (child != null)
                {
                    GameObject.Destroy(child.gameObject);
                }
            }, null);
        }
    }
}
