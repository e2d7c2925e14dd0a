/*
 * Empty base class that the response wrappers require their Data payload type to derive from.
 */
namespace ObleLin.Models
{
    public class DataModel
    {
    }
}
