/*
 * Request body for changing an existing meeting identified by MeetingNumber; the account name and
 * hashed password go straight to the base constructor.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 修改会议，数值均以文本发送
    /// </summary>
    public class ConfModifyModel : BaseTokenDataModel
    {
        public ConfModifyModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string MeetingNumber { get; set; }

        public string ConfName { get; set; }

        public string HostKey { get; set; }

        public string StartTime { get; set; }

        /// <summary>
        /// Duration and the three option fields are strings here, while ConfReservationModel
        /// carries the same fields as integers.
        /// </summary>
        public string Duration { get; set; }

        public string OptionJbh { get; set; }

        public string OptionVideoHost { get; set; }

        public string OptionVideoParticipants { get; set; }
    }
}
