/*
 * Resolves system message numbers against the ConfSysMsg table and reacts to system messages sent
 * by the server. Init registers OnSCSysMsg for message 1198, so Init must run before such messages
 * arrive for them to be shown. The handler fills placeholders from the message's parameter lists
 * through GetContent and GetListByKey, turning item and skill ids into names. It then shows a tip
 * or dialog through PopupManager according to the entry's btnType. The string getters return
 * "[str_N]" for an unknown number, while GetBtnName returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// 处理系统消息
    /// </summary>
    public class SysMsgManager : Singleton<SysMsgManager>
    {
        public void Init()
        {
            MsgHandler.Reg(1198, OnSCSysMsg);
        }

        /// <summary>
        /// 获取系统消息
        /// </summary>
        public static string GetMsg(int msgSn)
        {
            ConfSysMsg conf = ConfSysMsg.Get(msgSn);
            if (conf != null) {
                return conf.data;
            }

            // Example: a missing entry 42 returns "[str_42]", which makes gaps in the table
            // visible on screen.
            return string.Format("[str_{0}]", msgSn);
        }

        /// <summary>
        /// 获取系统消息
        /// </summary>
        public static string GetMsg(int msgSn, params object[] pars)
        {
            ConfSysMsg conf = ConfSysMsg.Get(msgSn);
            if (conf != null) {
                // pars are applied only to table text, never to the "[str_N]" fallback.
                return string.Format(conf.data, pars);
            }

            return string.Format("[str_{0}]", msgSn);
        }

        /// <summary>
        /// 获取弹框标题
        /// </summary>
        public static string GetTitle(int msgSn)
        {
            ConfSysMsg conf = ConfSysMsg.Get(msgSn);
            if ( conf != null) {
                return conf.title;
            }
            return string.Format("[str_{0}]", msgSn);
        }

        /// <summary>
        /// 获取弹框按钮名称
        /// </summary>
        public static string[] GetBtnName(int msgSn)
        {
            ConfSysMsg conf = ConfSysMsg.Get(msgSn);
            if (conf != null)
            {
                return conf.btnName;
            }
            else
            {
                // Callers must handle null here, unlike with the string getters.
                GameLog.LinYe.Error(msgSn + "的BtnName不存在");
                return null;
            }
        }

        /// <summary>
        /// 处理系统消息
        /// </summary>
        /// <param name="data"></param>
        private void OnSCSysMsg(object data)
        {
            // The handler expects the registered message object to be an SCSysMsg.
            SCSysMsg msg = data as SCSysMsg;
            ConfSysMsg confMsg = ConfSysMsg.Get(msg.sysMsgId);
            if (confMsg == null) {
                // A missing table entry shows its id as a tip instead of dropping the message.
                PopupManager.ShowTips(string.Format("找不到系统消息:{0}", msg.sysMsgId));
                return;
            }

            string content = GetContent(confMsg.data, msg);
            // btnType values outside these three cases show nothing.
            switch (confMsg.btnType) {
                case SysMsgBtnType.NONE:    //展示提示，不用确认
                    PopupManager.ShowTips(content);
                    break;
                case SysMsgBtnType.CONFIRM: //展示提示，带确认按钮
                    string ok = confMsg.btnName.Length > 0 ? confMsg.btnName[0] : string.Empty;
                    // Dialogs raised by server messages get an empty title and no callbacks.
                    PopupManager.ShowDialog(string.Empty, content, ok);
                    break;
                case SysMsgBtnType.CANCEL:  //展示提示，带取消、确定按钮
                    string btnOkName = confMsg.btnName.Length > 0 ? confMsg.btnName[0] : string.Empty;
                    string btnCancelName = confMsg.btnName.Length > 1 ? confMsg.btnName[1] : string.Empty;
                    PopupManager.ShowDialog(string.Empty, content, btnOkName, btnCancelName);
                    break;
            }
        }

        /// <summary>
        /// 处理字符串，替换{a},{b}...
        /// </summary>
        /// <param name="srcStr"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private string GetContent(string srcStr, SCSysMsg msg)
        {
            string desc = srcStr;
            // Only these seven keys are recognised, and each maps to one parameter list of the
            // message.
            string[] arr = new string[] {"{a}", "{b}", "{c}", "{d}", "{e}", "{f}", "{g}" }; //需要处理的变量
            foreach (string key in arr) {
                // Indexed tokens are replaced only when the bare token is present: "{a1}" with no
                // "{a}" in the text stays untouched.
                if (desc.IndexOf(key) != -1) { //存在这个key值需要处理
                    List<string> list = GetListByKey(key, msg);
                    // key[1] is the letter, so for "{a}" tempKey is "{a".
                    string tempKey = "{" + key[1];
                    for (int i = 0; i < list.Count; i++) {
                        string val = tempKey;
                        if (i > 0) {
                            val += i;
                        }
                        // Trace: text "Got {c} and {c1}" with paramC [101, 102] gives the name of
                        // item 101 for "{c}" and of 102 for "{c1}"; tokens past the list length
                        // are left as written.
                        val += "}"; //变量拼成{a},{a1},{a2}...
                        desc = desc.Replace(val, list[i]);
                    }
                }
            }
            return desc;
        }

        /// <summary>
        /// 根据Key获取对应的列表，用于换掉字符串{a}，{a1}...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private List<string> GetListByKey(string key, SCSysMsg msg)
        {
            // Unknown keys fall back to paramB, though GetContent only passes the seven keys
            // listed there.
            switch (key) {
                case "{a}":
                    return FloatListToStringList(msg.paramA);
                case "{b}":
                    return IntListToStringList(msg.paramB);
                case "{c}":
                    return ItemIdListToStringList(msg.paramC);
                case "{d}":
                    return SkillIdListToStringList(msg.paramD);
                case "{e}":
                    return NPCIdListToStringList(msg.paramE);
                case "{f}":
                    return ItemIdListToStringList(msg.paramF);
                case "{g}":
                    return PetSnListToStringList(msg.paramG);
                default:
                    return IntListToStringList(msg.paramB);
            }
        }

        /// <summary>
        /// 浮点型转string
        /// </summary>
        /// <param name="floatList"></param>
        /// <returns></returns>
        private List<string> FloatListToStringList(List<float> floatList)
        {
            List<string> strList = new List<string>();
            if (floatList != null) {
                for (int i = 0; i < floatList.Count; i++) {
                    // float.ToString uses the current culture, so 1.5 may appear as "1,5" under
                    // some locales.
                    strList.Add(floatList[i].ToString());
                }
            }
            return strList;
        }

        /// <summary>
        /// 整型转string
        /// </summary>
        /// <param name="intList"></param>
        /// <returns></returns>
        private List<string> IntListToStringList(List<int> intList)
        {
            List<string> strList = new List<string>();
            if (intList != null) {
                for (int i = 0; i < intList.Count; i++) {
                    strList.Add(intList[i].ToString());
                }
            }
            return strList;
        }

        /// <summary>
        /// 物品ID转string
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private List<string> ItemIdListToStringList(List<int> idList)
        {
            List<string> strList = new List<string>();
            if (idList != null) {
                for (int i = 0; i < idList.Count; i++) {
                    // An id with no ConfItem is skipped, so later names move down one index and
                    // "{c1}" can receive the name of the third id.
                    ConfItem conf = ConfItem.Get(idList[i]);
                    if (conf != null) {
                        strList.Add(conf.name);
                    }
                }
            }
            return strList;
        }

        /// <summary>
        /// 技能ID转string
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private List<string> SkillIdListToStringList(List<int> idList)
        {
            List<string> strList = new List<string>();
            if (idList != null) {
                for (int i = 0; i < idList.Count; i++) {
                    // Skill ids follow the same skipping rule as item ids.
                    ConfSkill conf = ConfSkill.Get(idList[i]);
                    if (conf != null) {
                        strList.Add(conf.name);
                    }
                }
            }
            return strList;
        }

        /// <summary>
        /// npcID转string
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private List<string> NPCIdListToStringList(List<int> idList)
        {
            List<string> strList = new List<string>();
            if (idList != null) {
                for (int i = 0; i < idList.Count; i++) {
                    
                }
            }
            return strList;
        }

        /// <summary>
        /// 坐骑SN转成string
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private List<string> PetSnListToStringList(List<int> idList)
        {
            List<string> strList = new List<string>();
            if (idList != null) {
                for (int i = 0; i < idList.Count; i++) {
                    
                }
            }
            return strList;
        }

        /// <summary>
        /// 显示静态文本
        /// </summary>
        public static void SetText(Text text, int msgSn)
        {
            ConfSysMsg confMsg = ConfSysMsg.Get(msgSn);
            // A missing entry or a null Text logs an error and leaves the label unchanged.
            if (confMsg != null && text != null)
            {
                text.text = confMsg.data;
            }
            else {
                GameLog.LinYe.Error(text + "报错" + msgSn);
            }

            // An entry with empty data has already been written to the label and is logged
            // separately here.
            if (confMsg != null && string.IsNullOrEmpty(confMsg.data))
            {
                GameLog.LinYe.Error(text + "静态文本没内容" + msgSn);
            }
        }
    }
}
