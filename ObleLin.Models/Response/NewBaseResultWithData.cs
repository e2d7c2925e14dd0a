/*
 * Non-abstract envelope pairing status and message with a Data payload of any type.
 */
namespace ObleLin.Models.Response
{
    public class NewBaseResultWithData<T> : SimpleResult
    {
        public T Data { get; set; }
    }
}
