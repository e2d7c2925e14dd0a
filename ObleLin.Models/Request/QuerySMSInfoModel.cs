/*
 * Request body naming a meeting and a language, with the account name and hashed password passed
 * to the base constructor.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 获取短信内容
    /// </summary>
    public class QuerySMSInfoModel : BaseTokenDataModel
    {
        public QuerySMSInfoModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string MeetingNumber { get; set; }

        public string Language { get; set; }
    }
}
