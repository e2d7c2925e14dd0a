/*
 * Request body naming a room and a time range; the credentials go to the base constructor.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 查询房间在时间段内的会议
    /// </summary>
    public class QueryConfsByRoomIDModel : BaseTokenDataModel
    {
        public QueryConfsByRoomIDModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string RoomId { get; set; }

        /// <summary>
        /// Both times are plain strings, so their format is whatever the caller writes.
        /// </summary>
        public string StartTime { get; set; }

        public string EndTime { get; set; }
    }
}
