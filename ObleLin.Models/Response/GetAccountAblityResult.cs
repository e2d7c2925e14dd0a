/*
 * Account ability flags returned by the server, read as Pstn and Im booleans.
 */
namespace ObleLin.Models.Response
{
    public class GetAccountAblityResult : DataModel
    {
        public bool Pstn { get; set; }

        public bool Im { get; set; }
    }
}
