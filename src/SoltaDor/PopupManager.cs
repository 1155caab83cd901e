/*
 * Static entry points that turn a text, a system message number or a set of callbacks into UI
 * panels opened through PanelManager. Tip methods open TipsPanel or BattleTipsPanel with a string.
 * Dialog overloads fill a DialogCtrl.MsgInfo whose isConfirm flag chooses a one-button or
 * two-button box. The wait, input and buy helpers open their own panels. Numbered overloads
 * resolve text through SysMsgManager.GetMsg or ConfSysMsg.Get, so an unknown number yields a
 * "[str_N]" placeholder text or no dialog at all.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// UI提示(弹出tips，弹框等)
    /// </summary>
    public class PopupManager : Singleton<PopupManager>
    {
        /// <summary>
        /// 展示提示，传入消息可以是从SysMsgManager中取过的,也可以是自己自定义的字符串
        /// </summary>
        /// <param name="content"></param>
        public static void ShowTips(string content)
        {
            PanelManager.Instance.Open<TipsPanel>(content);
        }

        /// <summary>
        /// 展示战斗提示，传入消息可以是从SysMsgManager中取过的,也可以是自己自定义的字符串
        /// </summary>
        /// <param name="content"></param>
        public static void ShowBattleTips(string content)
        {
            PanelManager.Instance.Open<BattleTipsPanel>(content);
        }

        /// <summary>
        /// 展示提示消息，参数填系统消息的id，查询表格中描述，为-1时描述内容用SysMsgManager.GetMsg(msgSn)
        /// </summary>
        /// <param name="msgSn">消息Sn</param>
        public static void ShowTips(int msgSn)
        {
            // For -1 the text is only written to the log and no tip appears; any other number
            // shows the table text, or "[str_N]" when the entry is missing.
            if (msgSn == -1) {
                GameLog.JasonCai.Error(SysMsgManager.GetMsg(msgSn));
                return;
            }
            string msg = SysMsgManager.GetMsg(msgSn);
            ShowTips(msg);
        }

        /// <summary>
        /// 展示提示消息，参数填系统消息的id，查询表格中描述
        /// </summary>
        /// <param name="msgSn">消息Sn</param>
        /// <param name="pars">参数列表</param>
        public static void ShowTips(int msgSn, params object[] pars)
        {
            string msg = SysMsgManager.GetMsg(msgSn);

            // The table text is a composite format string, e.g. "{0} won {1}" with pars ("A", 3)
            // gives "A won 3"; an index beyond pars makes string.Format throw FormatException.
            ShowTips(string.Format(msg, pars));
        }

        /// <summary>
        /// 显示一个弹框（确认框）
        /// </summary>
        public static void ShowDialog(string title, string message, string ok, Action okFunc = null)
        {
            DialogCtrl.MsgInfo info = new DialogCtrl.MsgInfo();
            info.title = title;
            info.message = message;
            info.confirmText = ok;
            info.confirmFunc = okFunc;
            // isConfirm false gives a dialog with only the confirm button, and the close button is
            // hidden too.
            info.isConfirm = false;
            info.showCloseBtn = false;
            PanelManager.Instance.Open<DialogPanel>(info);
        }

        public static void ShowDialog(int msgSn, string ok, Action okFunc = null)
        {
            ConfSysMsg confMsg = ConfSysMsg.Get(msgSn);
            // An unknown number opens nothing, and okFunc is then never called.
            if (confMsg == null) {
                return;
            }

            DialogCtrl.MsgInfo info = new DialogCtrl.MsgInfo();
            info.title = confMsg.title;
            info.message = confMsg.data;
            info.confirmText = ok;
            info.confirmFunc = okFunc;
            info.isConfirm = false;
            info.showCloseBtn = false;
            PanelManager.Instance.Open<DialogPanel>(info);
        }

        /// <summary>
        /// 显示一个弹框
        /// </summary>
        public static void ShowDialog(int msgSn, Action okFunc = null, Action cancelFunc = null, params object[] pars)
        {
            ConfSysMsg confMsg = ConfSysMsg.Get(msgSn);
            if (confMsg == null) {
                return;
            }

            string ok = string.Empty;
            string cancel = string.Empty;
            bool showCancel = false;
            // btnName supplies labels by position: ["Buy", "Later"] sets ok to "Buy", cancel to
            // "Later" and turns on the cancel button, while a one-entry array keeps the
            // single-button layout.
            if (confMsg.btnName.Length > 0) {
                ok = confMsg.btnName[0];
            }
            if (confMsg.btnName.Length > 1) {
                cancel = confMsg.btnName[1];
                showCancel = true;
            }

            // A missing or empty first label falls back to the text of message 139.
            if(string.IsNullOrEmpty(ok))
            {
                ok = SysMsgManager.GetMsg(139);//给个默认显示的“确认”
            }

            string message = confMsg.data;
            // Formatting runs only when arguments are given, so table text containing literal
            // braces shows as written when no pars are passed.
            if (pars != null && pars.Length > 0) {
                message = string.Format(message, pars);
            }

            DialogCtrl.MsgInfo info = new DialogCtrl.MsgInfo();
            info.title = confMsg.title;
            info.message = message;
            info.confirmText = ok;
            info.confirmFunc = okFunc;
            info.cancelText = cancel;
            info.cancelFunc = cancelFunc;
            info.isConfirm = showCancel;
            // Only btnType 3 shows the close button.
            info.showCloseBtn = confMsg.btnType == 3 ? true : false;
            PanelManager.Instance.Open<DialogPanel>(info);
        }

        /// <summary>
        /// 显示一个弹框（选择框）
        /// titile 标题
        /// message 提示/描述信息
        /// ok 确定按钮信息
        /// cancel 取消按钮信息
        /// okFunc 确定回调
        /// cancelFunc 取消回调
        /// </summary>
        public static void ShowDialog(string title, string message, string ok, string cancel, Action okFunc = null, Action cancelFunc = null)
        {
            DialogCtrl.MsgInfo info = new DialogCtrl.MsgInfo();
            info.title = title;
            info.message = message;
            info.confirmText = ok;
            info.cancelText = cancel;
            info.confirmFunc = okFunc;
            info.cancelFunc = cancelFunc;
            // Always the two-button layout here, even when cancel is empty.
            info.isConfirm = true;
            info.showCloseBtn = false;
            PanelManager.Instance.Open<DialogPanel>(info);
        }

        /// <summary>
        /// 是否显示菊花
        /// </summary>
        /// <param name="visible"></param>
        public static void ShowWait(bool visible = true, string tips = "")
        {
            // With visible false, tips is ignored and WaitPanel is closed.
            if (visible) {
                PanelManager.Instance.Open<WaitPanel>(tips);
            }
            else {
                PanelManager.Instance.Close<WaitPanel>();
            }
        }

        /// <summary>
        /// 输入弹框提示
        /// contentType 输入内容的类型
        /// </summary>
        public static void ShowInputDialog(string title, string msginfo, string ok, Action<string> okFunc, InputField.ContentType contType)
        {
            // okFunc takes a string, unlike the plain Action callbacks of the other dialogs.
            InPutDialogCtrl.InputMsgInfo info = new InPutDialogCtrl.InputMsgInfo();
            info.title = title;
            info.message = msginfo;
            info.confirmText = ok;
            info.confirmFunc = okFunc;
            info.contentType = contType;

            PanelManager.Instance.Open<InPutDialogPanel>(info);
        }

        public static void ShowBuyDialog(string title, string gold, string msgBuy, string msg2, Action okFunc, Action cancelFunc, string msginfo = "", string confirm = "")
        {
            // msginfo fills message and confirm fills confirmText; both stay empty unless the
            // caller passes them.
            DialogBuyCtrl.BuyMsgInfo info = new DialogBuyCtrl.BuyMsgInfo();
            info.title = title;
            info.message = msginfo;
            info.gold = gold;
            info.msgBuy = msgBuy;
            info.msg2 = msg2;
            info.confirmText = confirm;
            info.confirmFunc = okFunc;
            info.cancelFunc = cancelFunc;

            PanelManager.Instance.Open<DialogBuyPanel>(info);
        }
    }
}
