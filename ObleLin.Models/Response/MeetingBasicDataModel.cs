/*
 * Basic meeting details shown in room and meeting lists: name, host, start time, length in
 * minutes, and an IsMe flag.
 */
using Newtonsoft.Json;
using System;

namespace ObleLin.Models.Response
{
    /// <summary>
    /// 会议信息约等于房间信息
    /// </summary>
    public class MeetingBasicDataModel : DataModel
    {
        /// <summary>
        /// 会议名
        /// </summary>
        public string ConfName
        {
            get;
            set;
        }

        /// <summary>
        /// 会议主持人名字
        /// </summary>
        public string HostName
        {
            get;
            set;
        }

        /// <summary>
        /// 会议开始时间
        /// </summary>
        public DateTime StartTime
        {
            // Not nullable, so a start time absent from the JSON leaves DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        /// 会议持续时间（分钟）
        /// </summary>
        public int Duration
        {
            get;
            set;
        }


        public bool IsMe { get; set; }
    }
}
