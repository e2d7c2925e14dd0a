/*
 * A suggested meeting time slot that can be marked as selected and shown as one line of text.
 */
using System;

namespace ObleLin.Models.Response
{
    /// <summary>
    /// 推荐时间段
    /// </summary>
    public class RecommendedTimeItem
    {
        public int Duration { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// 显示文本：开始时间 ～ 结束时间
        /// </summary>
        public string Content
        {
            get
            {
                // Times are shown in 24-hour form with seconds, and Duration plays no part in the
                // text.
                return StartTime.ToString("yyyy-MM-dd HH:mm:ss") + " ～ " + EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
