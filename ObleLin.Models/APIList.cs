namespace ObleLin.Models
{
    /// <summary>
    /// Relative request paths, all under appapi/ except CheckingUpdate. Each value must match the
    /// server route exactly. Because these are const, calling assemblies compile the value in, so
    /// changing one here also means rebuilding those assemblies.
    /// </summary>
    public static class APIList
    {
        /// <summary>
        /// 登录
        /// </summary>
        public const string Login = "appapi/login";

        /// <summary>
        /// 会议号获取会议
        /// </summary>
        public const string GetConfByMeetingNumber = "appapi/getConfBymeetingNumber";

        /// <summary>
        /// 获得帐号时间限定的会议列表（公有房间）
        /// </summary>
        public const string GetConfsByLoginNameAndTime = "appapi/getConfsByLoginNameAndTime";

        /// <summary>
        /// 获得帐号的房间列表（包括公有房间、专属房间）
        /// </summary>
        public const string GetRoomsByLoginName = "appapi/getRoomsByLoginName";

        /// <summary>
        /// 根据房间号获得会议列表
        /// </summary>
        public const string GetConfsByRoomId = "appapi/getConfsByRoomId";

        /// <summary>
        /// 获取房间及会议
        /// </summary>
        public const string GetRoomsAndConfs = "appapi/getRoomsAndConfs";

        /// <summary>
        /// 创建专属房间
        /// </summary>
        public const string CreatRoom = "appapi/creatRoom";

        /// <summary>
        /// 根据房间ID获取会议可容纳人数数组
        /// </summary>
        public const string GetRoomNumParties = "appapi/getRoomNumParties";

        /// <summary>
        /// 预约会议
        /// </summary>
        public const string ConfReservation = "appapi/confReservation";

        /// <summary>
        /// 共享用户创建会议
        /// </summary>
        public const string ShareUserconfReservation = "appapi/shareUserconfReservation";

        /// <summary>
        /// 获取公用推荐会议列表 
        /// </summary>
        public const string GetRecommendRooms = "appapi/getRecommendRooms";

        /// <summary>
        /// 预约会议修改 
        /// </summary>
        public const string ConfModify = "appapi/confModify";

        /// <summary>
        /// 共享用户预约会议修改
        /// </summary>
        public const string ShareconfModify = "appapi/shareconfModify";

        /// <summary>
        /// 取消会议
        /// </summary>
        public const string CancelConf = "appapi/cancelConf";

        public const string ModifyUserInfo = "appapi/modifyUserInfo";

        /// <summary>
        /// Kept as a bare path like the other members; the server route is matched character for
        /// character.
        /// </summary>
        public const string ChangePassword = "appapi/changePassword";

        /// <summary>
        /// 上传用户头像
        /// </summary>
        public const string UploadUserLogo = "appapi/uploadUserLogo";

        /// <summary>
        /// 获取短信内容
        /// </summary>
        public const string GetSMSInfo = "appapi/getSMSInfo";

        public const string GetEmailInfo = "appapi/getEmailInfo";

        /// <summary>
        /// The path is spelled as the server defines it; keep it unchanged.
        /// </summary>
        public const string GetRestPasswordEmailContent = "appapi/getRestPasswordEmailContent";

        /// <summary>
        /// The path pairs with the TemplateType.MSM member name; keep both as they are so they
        /// still match the server.
        /// </summary>
        public const string SendMSM = "appapi/sendMSM";

        /// <summary>
        /// 日常会议修改
        /// </summary>
        public const string ZSConfModify = "appapi/zsconfModify";

        /// <summary>
        /// 客户端自动更新
        /// </summary>
        public const string CheckingUpdate = "clientapi/checkVersion";

        /// <summary>
        /// 获取头像
        /// </summary>
        public const string GetUserLogo = "appapi/getUserLogo";

        /// <summary>
        /// 获取能力
        /// </summary>
        public const string GetAccountAbility = "appapi/getAccountAbility";

        /// <summary>
        /// 通过会议号登录
        /// </summary>
        public const string LoginByMeetingNumber = "appapi/authlogin";

        /// <summary>
        /// 登录页面短信邮件
        /// appapi/getEmailInfoandAccountAbility
        /// </summary>
        public const string GetEmailInfoandAccountAbility = "appapi/getEmailInfoandAccountAbility";


    }
}
