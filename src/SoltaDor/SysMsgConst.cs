/*
 * Keeps the ConfSysMsg ids for the team screens in one place: labels below 140 and the messages
 * for refused team actions from 15011 up, each with its text noted beside it.
 */
namespace SoltaDor
{
    /// <summary>
    /// ConfSysMsg ids of the team texts. The ids shared with the create-team window
    /// (CreateTeamPanel/CreateTeamCtrl) are the ones it uses.
    /// </summary>
    public class SysMsgConst
    {
        /// <summary>
        /// Being const, these ids are copied into calling code at compile time, so changing one
        /// requires rebuilding its users.
        /// </summary>
        public const int LABEL_PUBLIC = 97;          //公开
        public const int TEAM_NAME = 123;            //默认队名后缀
        public const int LABEL_NAME = 124;           //队伍名称
        public const int LABEL_SETPASSWORD = 125;    //设置密码
        public const int LABEL_TEAM = 126;           //队伍
        public const int LABEL_SEARCH_TEAM = 127;    //搜索队伍
        public const int LABEL_CREATE_TEAM = 128;    //创建队伍
        public const int LABEL_QUICK_JOIN = 129;     //快速加入
        public const int LABEL_TEAM_SETTING = 130;   //队伍设置
        public const int LABEL_MODIFY = 131;         //修改
        public const int TEAM_PUBLIC = 132;          //允许快速加入
        public const int TEAM_PRIVATE = 136;         //不允许快速加入

        /// <summary>
        /// These are shown when team input or a join is refused, rather than used as labels.
        /// </summary>
        public const int TEAM_PASSWORD_REQUIREMENT = 15011;  //密码须为四位数字
        public const int TEAM_NAME_LIMIT = 15012;            //队名过长
        public const int TEAM_BAD_WORD = 15015;              //队名含敏感字
        public const int TEAM_NO_PASSWORD = 15016;           //有密码的队伍不能快速加入
        public const int SC_JOIN_BTN_CLICK_IN_SELF_TEAM = 15019;  //已在该队伍中
    }
}
