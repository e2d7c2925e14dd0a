/*
 * Login response payload for both email and account-number logins, carrying profile details, the
 * personal room and its capacity, and a server-issued user id and token.
 */
using Newtonsoft.Json;

namespace ObleLin.Models.Response
{
    public class LoginDataModel : DataModel
    {
        /// <summary>
        /// Email登录，或者“sw+会议号”这种帐号密码登录都是这个模型
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// Email登录，或者“sw+会议号”这种帐号密码登录都是这个模型
        /// </summary>
        public string LoginPass { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 是否共享账号
        /// </summary>
        public bool IsShareUser { get; set; }

        /// <summary>
        /// 是否支持新建会议
        /// </summary>
        public bool IsSupportCreateNewUser { get; set; }


        /// <summary>
        /// 专属房间号
        /// </summary>
        public string PersonalRoom { get; set; }

        /// <summary>
        /// 专属房间容纳人数
        /// </summary>
        public int? NumParties { get; set; }

        /// <summary>
        /// The JSON uses t_userId and t_token, and these attributes map those names onto UserId and
        /// Token during Newtonsoft deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "t_userId")]
        public string UserId { get; set; }
        [JsonProperty(PropertyName = "t_token")]
        public string Token { get; set; }

        public string PmiId { get; set; }

        public string ImgFile { get; set; }
    }
}
