/*
 * Payload holding a single result message string from the server.
 */
namespace ObleLin.Models.Response
{
    public class ResultMessageModel : DataModel
    {
        public string ResultMessage { get; set; }
    }
}
