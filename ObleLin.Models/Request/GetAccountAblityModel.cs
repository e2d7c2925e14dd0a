/*
 * Account-ability request: the signed login token plus the meeting number being queried.
 */
namespace ObleLin.Models.Request
{
    public class GetAccountAblityModel: BaseTokenDataModel
    {
        public string MeetingNumber
        {
            get;
            set;
        }
    }
}
