/*
 * Full meeting list entry, adding meeting number, status and type to the basic details, with
 * snake-case JSON names mapped for status, user id and token.
 */
using Newtonsoft.Json;

namespace ObleLin.Models.Response
{
    public class MeetingDataModel : MeetingBasicDataModel
    {
        public string MeetingNumber
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "conf_status")]
        public ConfStatus ConfStatus
        {
            get;
            set;
        }

        public int ConfType { get; set; }

        [JsonProperty(PropertyName = "t_userId")]
        public string TUserID { get; set; }

        [JsonProperty(PropertyName = "t_token")]
        public string TToken { get; set; }
    }
}
