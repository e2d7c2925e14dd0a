namespace ObleLin.Models.Response
{
    public class GetAccountAblityResult : ObleLin.Models.DataModel
    {
        public bool Pstn { get; set; }

        public bool Im { get; set; }
    }
}
