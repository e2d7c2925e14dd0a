namespace ObleLin.Service
{
    /// <summary>
    /// 代理数据
    /// </summary>
    public class ProxyModel
    {
        private static ProxyModel _instance;

        /// <summary>
        /// http 地址
        /// </summary>
        public string UrlAddress { get; set; }

        /// <summary>
        /// 代理端口号 | 或者为空
        /// </summary>
        public string UrlPort { get; set; }

        /// <summary>
        /// 用户名 | 或者为空
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 密码 | 或者为空
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 是否使用代理
        /// </summary>
        public bool UseProxy { get; set; }

        /// <summary>
        /// Http 地址 + 端口号
        /// </summary>
        public string Address => 
            string.IsNullOrEmpty(UrlAddress) ? string.Empty : $"{$"http://{UrlAddress}"}:{UrlPort}";

        /// <summary>
        /// 代理数据
        /// </summary>
        public static ProxyModel Instance
        {
            // Plain read. No instance is created lazily here.
            get => _instance;
            // Assigning replaces the shared settings for every reader at once. Assigning null
            // clears them.
            set => _instance = value;
        }
    }
}
