/*
 * Carries a conference number, user identity and credentials, and an integer protocol type as
 * plain settable properties, with no validation or behavior.
 */
namespace ObleLin
{
    public class ProtocalModel
    {
        // 会议代码
        public string ConfNo { get; set; }
        // 用户sid
        public string SID
        {
            get;
            set;
        }
        // 用户id
        public string UID
        {
            get;
            set;
        }
        // 用户名
        public string UName
        {
            get;
            set;
        }
        // 用户token
        public string Token
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }

        public int ProtocalType { get; set; }

        /// <summary>
        /// Leaves every string property null and ProtocalType zero until callers set them.
        /// </summary>
        public ProtocalModel()
        {
        }
    }
}
