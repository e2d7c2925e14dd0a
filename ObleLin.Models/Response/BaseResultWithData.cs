/*
 * Response envelope adding a typed Data payload to status and message.
 */
namespace ObleLin.Models.Response
{
    public abstract class BaseResultWithData<T> : SimpleResult
    {
        public T Data { get; set; }
    }
}
