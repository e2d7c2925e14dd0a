/*
 * Request body carrying just a meeting number, with the account name and hashed password passed to
 * the base class.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 按会议号查询或操作会议
    /// </summary>
    public class QueryConfModel : BaseTokenDataModel
    {
        public QueryConfModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string MeetingNumber { get; set; }
    }
}
