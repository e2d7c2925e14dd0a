/*
 * Request body for the account's meetings between two times held as strings, with the credentials
 * passed to the base class.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 查询帐号在时间段内的会议
    /// </summary>
    public class QueryConfsModel : BaseTokenDataModel
    {
        public QueryConfsModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string StartTime { get; set; }

        public string EndTime { get; set; }
    }
}
