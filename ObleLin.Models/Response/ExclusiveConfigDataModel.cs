using Newtonsoft.Json;
using System;

namespace ObleLin.Models.Response
{
    /// <summary>
    /// Same fields as ConfigDataModel but without zak. StartTime is nullable, so a missing or null
    /// start time stays null instead of DateTime.MinValue.
    /// </summary>
    public class ExclusiveConfigDataModel : DataModel
    {
        /// <summary>
        /// 会议号
        /// </summary>
        public string MeetingNumber { get; set; }

        /// <summary>
        /// 会议名称
        /// </summary>
        public string MeetingName { get; set; }

        /// <summary>
        /// 主持人昵称
        /// </summary>
        public string HostName { get; set; }

        public string HostKey { get; set; }

        /// <summary>
        /// 会议类型(0:即时会议;1:预约会议)
        /// </summary>
        public OptionJbhStatus OptionJbh { get; set; }

        /// <summary>
        /// 参与者观看视频权限 1 可带开启 2 全程关闭
        /// </summary>
        public OptionVideoParticipantsStatus optionVideoParticipants { get; set; }

        ///主持人观看视频权限
        public OptionVideoHostStatus optionVideoHost { get; set; }

        /// <summary>
        /// 入会权限status
        /// </summary>
        public OptionStartType OptionStartType { get; set; }

        /// <summary>
        /// 会议开始时间
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// 会议时长
        /// </summary>
        public int Duration { get; set; }


        /// <summary>
        /// 会议状态
        /// 会议开始之后，该值为2
        /// </summary>
        public ConfStatus ConfStatus { get; set; }

        public int ConfNumParties { get; set; }

        /// <summary>
        /// The JSON keys are fixed by the attributes, so renaming these properties keeps the t_
        /// keys.
        /// </summary>
        [JsonProperty(PropertyName = "t_userId")]
        public string UserId { get; set; }
        [JsonProperty(PropertyName = "t_token")]
        public string Token { get; set; }
        /// <summary> 
        /// 1:普通会议 2:专属会议 firm 
        /// </summary>
        public int ConfType { get; set; }

    }
}
