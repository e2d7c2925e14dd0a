/*
 * Login request body; SetPasswordAsHash stores the lowercase hex MD5 of the plain password, or
 * null if hashing fails.
 */
namespace ObleLin.Models.Request
{
    public class LoginModel
    {
        /// <summary>
        /// 账户-可能是sw+会议号
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 密码-已加密
        /// </summary>
        public string LoginPass { get; set; }

        public void SetPasswordAsHash(string password)
        {
            LoginPass = BaseTokenDataModel.MD5Hash(password);
        }
    }
}
