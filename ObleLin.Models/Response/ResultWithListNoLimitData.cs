/*
 * Envelope allowing any Data type, without the DataModel constraint.
 */
namespace ObleLin.Models.Response
{
    public class ResultWithListNoLimitData<T> : BaseResultWithData<T>
    {


    }

}
