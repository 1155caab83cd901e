/*
 * Mail requests for the mail panel: each request method builds one packet and queues it on
 * ConnectAPI, and two helpers turn timestamps into short relative-time labels via
 * ChatModel.DateDiff against TimeModule's server time.
 */
using System;
using msg;
using System.Collections.Generic;
using UnityEngine;
namespace SoltaDor
{
    public class MailFriendModule:BaseModule
    {
        public static MailFriendModule Instance;
        public override void Init()
        {
            base.Init();
            Instance = this;
        }

        /// <summary>
        /// 初始化当前为所展示数据
        /// </summary>
        public void RequestMailInfo()
        {
            
            // Creates the list when missing and empties it, so stale entries are gone before the
            // new list is requested.
            if (MailFriendModel.Instance.Mails == null)
                MailFriendModel.Instance.Mails = new List<DMail>();
            MailFriendModel.Instance.Mails.Clear();
            CSOpenMailList pack = new CSOpenMailList();
            ConnectAPI.QueuePacket(pack);
        }

        /// <summary>
        /// 读取邮件
        /// </summary>
        /// <param name="id">具体某一封邮件的 Id</param>
        public void MailReaded(string id)
        {
            CSReadMail mail = new CSReadMail();
            mail.id = id;
            ConnectAPI.QueuePacket(mail);
        }

        /// <summary>
        /// 获取邮件道具
        /// </summary>
        /// <param name="id"></param>
        public void GetMailItem(string id)
        {
            CSPickupMailItem mail = new CSPickupMailItem();
            mail.id = id;
            ConnectAPI.QueuePacket(mail);
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="title">邮件标题</param>
        /// <param name="info">邮件内容</param>
        public void SendMail(String title,String info)
        {
            CSSendMail pack = new CSSendMail();
            // The sender id is the local player's own id.
            pack.humanId = PlayerModel.Instance.humanInfo.id;
            pack.title = title;
            pack.detail = info;
            ConnectAPI.QueuePacket(pack);
        }

       

        /// <summary>
        /// 获取时间
        /// </summary>
        public string StrTime(long time)
        {
            string strTime = string.Empty;
            // Buckets the span by size: under a minute gives message 17008, then whole minutes,
            // hours or days followed by message 17009, 17010 or 17011. Example: 2 h 30 min gives
            // "2" plus message 17010.
            TimeSpan timeSpan = ChatModel.Instance.DateDiff(time, TimeModule.Instance.ServerTime);

            if (timeSpan.TotalSeconds <60)
            {
                strTime =SysMsgManager.GetMsg(17008);
            }
            else if (timeSpan.TotalSeconds >= 60 && 1 > timeSpan.TotalHours)
            {
                strTime = timeSpan.Minutes + SysMsgManager.GetMsg(17009);
            }
            else if (timeSpan.TotalHours >= 1 && 1 > timeSpan.TotalDays)
            {
                strTime = timeSpan.Hours + SysMsgManager.GetMsg(17010);
            }
            else
            {
                strTime = timeSpan.Days + SysMsgManager.GetMsg(17011);
            }
            return strTime;
        }

        /// <summary>
        /// 在线时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns>item1 时间 item2是否倒计时</returns>
        public string[] TipTime(long time)
        {
            string[] strTime = new string[2];
            // The span runs from server time to the given time, the reverse order of StrTime.
            TimeSpan timeSpan = ChatModel.Instance.DateDiff(TimeModule.Instance.ServerTime, time);
            // Beyond seven days both elements stay null.
            if(timeSpan.TotalDays>7)
            {                
                return strTime;
            }
            strTime[1] = string.Empty;
            if (timeSpan.TotalSeconds < 60)
            {
                strTime[0] = string.Format("({0}秒后过期)", timeSpan.Seconds);
                // Only the under-a-minute case sets the second element to a non-empty flag;
                // otherwise it stays empty. Example: 90 minutes lands in the hour bucket and reads
                // 1 hour.
                strTime[1] = "111";
            }
            else if (timeSpan.TotalSeconds >= 60 && 1 > timeSpan.TotalHours )
            {
                strTime[0] = string.Format("({0}分钟后过期)", timeSpan.Minutes);
            }
            else if (timeSpan.TotalHours >= 1 && 1 > timeSpan.TotalDays)
            {
                strTime[0] = string.Format("({0}小时后过期)", timeSpan.Hours);
            }
            else
            {
                strTime[0] = string.Format("({0}天后过期)", timeSpan.Days);
            }
            return strTime;
        }




        public override void Reset()
        {
            // Only the mail model is cleared here.
            MailFriendModel.Instance.Clear();
        }
    }

}
