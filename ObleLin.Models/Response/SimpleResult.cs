namespace ObleLin.Models.Response
{
    /// <summary>
    /// Base of every result type, so each response carries Status and Message.
    /// </summary>
    public class SimpleResult
    {
        /// <summary>
        /// 状态：“success”成功
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 消息结果文本字段，如果是success则为“返回数据成功”字样
        /// </summary>
        public string Message { get; set; }
    }
}
