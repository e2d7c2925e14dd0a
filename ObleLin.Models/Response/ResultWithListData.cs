/*
 * Envelope whose Data is a list of items of a DataModel subtype.
 */
using System.Collections.Generic;

namespace ObleLin.Models.Response
{
    public class ResultWithListData<T> : BaseResultWithData<List<T>> where T : DataModel
    {

    }
}
