/*
 * Settings of a dedicated room's daily meeting; unlike the other request models it also has a
 * parameterless constructor, and its options are booleans.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 日常会议（专属会议室）设置
    /// </summary>
    public class ZSConfModel : BaseTokenDataModel
    {
        /// <summary>
        /// Builds the model without passing any credentials on to the base class.
        /// </summary>
        public ZSConfModel()
        {
        }

        public ZSConfModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public string MeetingNumber { get; set; }

        public bool OptionJbh { get; set; }

        public bool OptionVideoHost { get; set; }

        public bool OptionVideoParticipants { get; set; }

        public string HostKey { get; set; }
    }
}
