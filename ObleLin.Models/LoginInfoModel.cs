/*
 * Carries login credentials for the login screen, keeping a plain password, a hashed one and a
 * known length for display.
 */
namespace ObleLin.Models
{
    public class LoginInfoModel
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// 已加密的密码
        /// </summary>
        public string HashedPassword { get; set; }

        /// <summary>
        /// 已知的密码长度，用于密码框界面显示
        /// </summary>
        public int PasswordLength { get; set; }

        /// <summary>
        /// 密码是否已加密，如果从缓存文件或者数据库读出来，这个值是True
        /// </summary>
        public bool IsHashedPassword { get; set; }
    }
}
