/*
 * Declares plain classes whose public fields mirror the JSON bodies of account, role, server, GM
 * chat, notice and version-check HTTP replies, plus a helper that picks a localized description.
 * The retcode fields carry each reply's result code, and the nested arrays hold role and server
 * lists.
 */
using UnityEngine;
using SoltaDor;
using UnityEngine.Networking;
using UniCore;

namespace SoltaDor
{
//请求返回
public class retRoleInfo
{
    //全局角色ID
    public int gm_account_role_id;
    //平台账号ID
    public int gm_account_id;
    //角色名称
    public string name;
    //角色类型 0 走统一职业 , 1 走职业分类 
    public int type;
    //战斗力
    public int fight_val;
    //等级
    public int level;
    //头像
    public int head;
    //头像边框
    public int head_col;
    //角色皮肤
    public int face;
    //性别 0 female 1 male
    public int sex;
    //坐骑
    public int horseSn;
    //黑名单状态
    public int blacklist_status;
    //黑名单屏蔽到期日期
    public int blacklist_date;
    //服务器
    public int server_id;
    public string server_name;
    //备注
    public string remark;
    public int server_level;
    //服务器类型
    public int server_type;
    //修改状态
    public int update_status;
    //玩家Id
    public int db_id;
    // 玩家Sn
    public int player_sn;
    //披风
    public int cloak_sn;
    public string tiers;//tier;1 maintain 2 open
    public string server_ids;
}

public class retGetAccount
{
    //返回值 0:正常，1:GUID没有，需要把GUID重刷入,
    public int isNew;
    //返回应用层 0表示在线 1维护
    public int retcode;
    //平台账号ID >0 表示大于，其余返回都可判断注册流程
    public int aid;
    //账号类型 0==游客账号，1==正常账号
    public int account_type;
    //账号状态 0时为正常账户
    public int blacklist_type;
    //角色列表
    public retRoleInfo[] roleList;
    //公告
    public string notice;
    //描述
    public string desc;
}

public class retGmChat
{
    public retGmChatitem[] retGms;
}

public class retGmChatitem
{
    public int is_gm;
    public long gm_chat_id;
    public long account_id;
    public long role_id;
    public string content;
    public int is_read;
    public long time;
}


public class retCreateRole
{
    //返回应用层 0正常，3角色名字被使用
    public int retcode;
    public string desc;
    public retRoleInfo role;
}



public class retGetServer
{
    //返回应用层0 成功 1 失败
    public int retcode;
    //描述
    public string desc;
    //返回
    public retServerInfo server;
}


/// <summary>
/// The two language variants of one text, as read by HttpLangue.GetDesc.
/// </summary>
public class LangueDesc
{
    public string zhCN;
    public string enUS;
}

public class HttpNoticeItem
{
    public string title;
    public string content;
}
/// <summary>
/// Notices are kept per locale, each as a list of title and content pairs.
/// </summary>
public class HttpNotice
{
    public HttpNoticeItem[] zhCN;
    public HttpNoticeItem[] zhTW;
    public HttpNoticeItem[] enUS;
}


public class retGetLocalServer
{
    public int retcode;
    public retServerInfo[] servers;
}

public class retServerInfo
{
    public int sn;
    public int tier;
    public int server_id;
    public int platform;
    public string name;
    public int open_date;
    public string localIP;
    public int localPort;
    public string connIP;
    public int connPort;
    public int conn_encrypt;
    public int db_id;
    //漂亮服表示
    public int display_date;
    public int is_open;
    public int level;
    public int type;
    public int status;
    public string status_remark;
    public int online_count;
    public int role_count;
    public int max_role_count;
    public int max_online_count;
}


public class retCheckVersion
{
    public int retcode;
    public string desc;
    public string update;
    public string updateURL;
    public string resURL;
    public string resDesc;
    public int resVer;
    public int isFource;
    public int isTest;
   
}

public class HttpLangue
{
    /// <summary>
    /// Parses desc as JSON with zhCN and enUS fields. Both Chinese locales, zhCN and zhTW, get the
    /// zhCN text, and every other locale gets enUS. For {"zhCN":"a","enUS":"b"} under an English
    /// locale the result is "b"; a missing field yields null rather than an empty string.
    /// </summary>
    public static string GetDesc(string desc)
    {
        LangueDesc localLangue = fastJSON.JSON.ToObject<LangueDesc>(desc);

        string result = string.Empty;
        if (Localization.GetLocale() == Locale.zhCN || Localization.GetLocale() == Locale.zhTW)
        {
            result = localLangue.zhCN;
        }
        else
        {
            result = localLangue.enUS;
        }

        return result;
    }

}
}
