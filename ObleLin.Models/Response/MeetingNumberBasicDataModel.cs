/*
 * Minimal payload carrying only a meeting number.
 */
namespace ObleLin.Models.Response
{
    public class MeetingNumberBasicDataModel : DataModel
    {
        public string MeetingNumber
        {
            get;
            set;
        }
    }

}
