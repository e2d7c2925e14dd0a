/*
 * Envelope whose Data payload must be a single DataModel subtype.
 */
namespace ObleLin.Models.Response
{
    public class ResultWithData<T> : BaseResultWithData<T> where T : DataModel
    {

    }
}
