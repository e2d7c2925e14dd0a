/*
 * Update-check response carrying version details in Data plus a Result flag.
 */
namespace ObleLin.Models.Response
{
    public class CheckingVerstionResult : ResultWithData<VersionDataModel>
    {
        public bool Result { get; set; } //老版本没有此属性
    }
}
