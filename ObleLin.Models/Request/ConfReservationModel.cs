/*
 * Request body for booking a new meeting; the account name and hashed password are handed
 * unchanged to the base constructor.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 预约会议
    /// </summary>
    public class ConfReservationModel : BaseTokenDataModel
    {
        public ConfReservationModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string ConfName { get; set; }

        public string HostKey { get; set; }

        public string StartTime { get; set; }

        /// <summary>
        /// Duration, OptionJbh and the video options are integers here, unlike the text fields of
        /// ConfModifyModel.
        /// </summary>
        public int Duration { get; set; }

        public int OptionJbh { get; set; }

        public bool IsCycle { get; set; }

        public int OptionVideoHost { get; set; }

        public int OptionVideoParticipants { get; set; }
    }
}
