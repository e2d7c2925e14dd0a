namespace ObleLin.Models.Response
{
    /// <summary>
    /// Payload of CheckingVerstionResult. All fields are strings, so a missing one stays null. The
    /// title and message each have a separate EN field.
    /// </summary>
    public class VersionDataModel : DataModel
    {
        /// <summary>
        /// 最新版本ID
        /// </summary>
        public string NewVersionId { get; set; }

        /// <summary>
        /// // 更新寄语
        /// </summary>
        public string UpdateMessage { get; set; }

        /// <summary>
        /// 更新标题
        /// </summary>
        public string UpdateTitle { get; set; }

        /// <summary>
        /// 更新寄语英文
        /// </summary>
        public string UpdateMessageEN { get; set; }

        /// <summary>
        /// 更新标题英文
        /// </summary>
        public string UpdateTitleEN { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// 更新地址
        /// </summary>
        public string UpdateUrl { get; set; }

        /// <summary>
        /// 文件MD5
        /// </summary>
        public string FileMd5 { get; set; }
    }
}
