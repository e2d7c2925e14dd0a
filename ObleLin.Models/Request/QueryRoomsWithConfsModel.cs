/*
 * Request body for one page of rooms with their meetings; the times and NumberParticipant travel
 * as strings, while Duration and the paging values are integers.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 分页查询房间及其会议
    /// </summary>
    public class QueryRoomsWithConfsModel : BaseTokenDataModel
    {
        public QueryRoomsWithConfsModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string ExpectedTime { get; set; }

        public int Duration { get; set; }

        /// <summary>
        /// PageNo and PageSize choose the page to return.
        /// </summary>
        public int PageNo { get; set; }

        public int PageSize { get; set; }

        public string NumberParticipant { get; set; }
    }
}
