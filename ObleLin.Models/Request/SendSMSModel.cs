/*
 * Request body for a meeting's message, with the meeting number, the language, a message type
 * number and the phone numbers in one string.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 发送短信、获取邮件内容
    /// </summary>
    public class SendSMSModel : BaseTokenDataModel
    {
        public SendSMSModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string Language { get; set; }

        public string MeetingNumber { get; set; }

        /// <summary>
        /// Offset is the one floating-point value among these request models.
        /// </summary>
        public double Offset { get; set; }

        public int MessagesType { get; set; }

        public string PhoneNumbers { get; set; }
    }
}
