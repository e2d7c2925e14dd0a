using System.Collections.Generic;

namespace ObleLin.Models.Response
{
    /// <summary>
    /// 房间-会议列表模型
    /// </summary>
    public class RoomMeetingListDataModel : DataModel
    {
        /// <summary>
        /// 房间模型
        /// </summary>
        public RoomBasicDataModel Room { get; set; }

        /// <summary>
        /// 会议模型
        /// </summary>
        public List<MeetingBasicDataModel> Confs { get; set; }
    }

    /// <summary>
    /// 房间模型
    /// </summary>
    public class RoomBasicMeetingListDataModel : RoomBasicDataModel
    {
        /// <summary>
        /// 会议模型
        /// </summary>
        public List<MeetingBasicDataModel> Confs { get; set; }
    }

    /// <summary>
    /// 最轻量级的房间模型
    /// </summary>
    public class RoomLightBasicDataModel : DataModel
    {
        /// <summary>
        /// Shared id base that the richer room models extend.
        /// </summary>
        public int RoomId { get; set; }
    }
    /// <summary>
    /// 房间模型
    /// </summary>
    public class RoomBasicDataModel : RoomLightBasicDataModel
    {
        /// <summary>
        /// 0:私有房间,1:共享房间
        /// </summary>
        public ShareFlagType ShareFlag { get; set; }

        /// <summary>
        /// 房间容纳人数
        /// </summary>
        public int RoomParties { get; set; }

        /// <summary>
        /// 房间名称
        /// </summary>
        public string RoomName { get; set; }
    }

    /// <summary>
    /// Values 0 and 1 are the ShareFlag codes sent by the server.
    /// </summary>
    public enum ShareFlagType { PrivateRoom = 0, ShareRoom = 1 }
    /// <summary>
    /// 会议可容纳人数
    /// </summary>
    public class RoomNumParties : DataModel
    {

        /// <summary>
        /// Starts with an empty list so callers can enumerate it without a null check. An explicit
        /// JSON null still replaces it with null.
        /// </summary>
        public RoomNumParties()
        {
            NumParties = new List<int>();
        }

        public List<int> NumParties { get; set; }
    }

}
