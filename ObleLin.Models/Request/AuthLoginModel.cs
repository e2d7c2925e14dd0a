/*
 * Builds the meeting-number login request, whose Token is the lowercase hex MD5 of meeting number,
 * a fixed auth key and TimeStamp joined by '|'.
 */
namespace ObleLin.Models.Request
{
    public class AuthLoginModel
    {
        string authKey = "YOUR_VIRTUAL_USER_AUTH_KEY";

        protected string stamp;

        public string MeetingNumber { get; set; }

        public string TimeStamp
        {
            get
            {
                // The stamp is fixed on first read, so TimeStamp and every later Token read use
                // the same value.
                if (string.IsNullOrEmpty(stamp)) stamp = BaseTokenDataModel.GetActiveTimeStamp().ToString();

                return stamp;
            }
        }

        public string Token
        {
            get
            {
                //token：字段MD5加密
                //md5(会议号|接口对外提供的MD5加密字段|timestamp)
                string textForHash = string.Format("{0}|{1}|{2}", MeetingNumber, authKey, TimeStamp);

                return BaseTokenDataModel.MD5Hash(textForHash);
            }
        }
    }
}
