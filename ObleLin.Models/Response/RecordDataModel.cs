using System;

namespace ObleLin.Models.Response
{
    /// <summary>
    /// Does not derive from DataModel, so it cannot be the T of ResultWithData or
    /// ResultWithListData.
    /// </summary>
    public class RecordDataModel
    {
        /// <summary>
        /// 录制的显示名称
        /// </summary>
        public string RecordName { get; set; }

        /// <summary>
        /// 录制时间
        /// </summary>
        public string RecordTime { get; set; }

        /// <summary>
        /// 录制日期
        /// </summary>
        public string RecordDate { get; set; }

        /// <summary>
        /// 服务器存储路径
        /// </summary>
        public string RecordPath { get; set; }

        /// <summary>
        /// 录制日期时间
        /// </summary>
        public DateTime RecordDateTime { get; set; }

        public string MeetingId { get; set; }

        public string CreateTime { get; set; }
    }
}
