namespace ObleLin.Models.Response
{
    /// <summary>
    /// Member names match the strings carried in InvitaionReponseDataModel.TemplateType, which
    /// itself stays plain text.
    /// </summary>
    public enum TemplateType
    {
        MSM,
        EMAIL
    }

    public class InvitaionReponseDataModel : DataModel
    {
        /// <summary>
        /// 会议ID
        /// </summary>
        public string ConfId { get; set; }

        /// <summary>
        /// 模型格式 "MSM" 或者 "EMAIL"
        /// </summary>
        public string TemplateType { get; set; }

        /// <summary>
        /// 消息格式，0=邮箱
        /// </summary>
        public int MessageType { get; set; }

        /// <summary>
        /// 实际内容（HTML字符串等）
        /// </summary>
        public string Content { get; set; }
    }
}
