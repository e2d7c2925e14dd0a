using Newtonsoft.Json;
using System;

namespace ObleLin.Models.Response
{
    /// <summary>
    /// 从API返回的content
    /// </summary>
    public class ContentModel : DataModel
    {
        /// <summary>
        /// 会议开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 会议信息，为了二次处理，一般为json字符串
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 会议链接
        /// </summary>
        public string JoinUrl { get; set; }
    }
}
