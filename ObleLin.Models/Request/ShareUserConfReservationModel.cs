/*
 * Request body for a shared user's booking: the fields of ConfReservationModel without IsCycle,
 * plus a party count and an integer Immediately.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 共享用户预约会议
    /// </summary>
    public class ShareUserConfReservationModel : BaseTokenDataModel
    {
        public ShareUserConfReservationModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string ConfName { get; set; }

        public string HostKey { get; set; }

        public string StartTime { get; set; }

        public int Duration { get; set; }

        public int OptionJbh { get; set; }

        public int OptionVideoHost { get; set; }

        public int OptionVideoParticipants { get; set; }

        /// <summary>
        /// confNumParties is a string and starts in lower case, while the other counts in this
        /// model are integers.
        /// </summary>
        public string confNumParties { get; set; }

        public int Immediately { get; set; }
    }
}
