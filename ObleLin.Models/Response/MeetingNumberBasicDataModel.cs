namespace ObleLin.Models.Response
{
    public class MeetingNumberBasicDataModel : ObleLin.Models.DataModel
    {
        public string MeetingNumber
        {
            get;
            set;
        }
    }

}
