/*
 * Paged list envelope adding total pages, current page, total count and page size to the list
 * payload; these counters stay zero when the response omits them.
 */
using Newtonsoft.Json;

namespace ObleLin.Models.Response
{
    //{"status":"success","message":"返回数据成功","data":[...],"pagenum":"1","totalResults":"7"}
    public class ResultWithListPagerData<T> : ResultWithListData<T> where T : DataModel
    {

        /// <summary>
        /// 总页码
        /// </summary>
        public int TotalPage { get; set; }

        /// <summary>
        /// 当前页码
        /// </summary>
        public int CurrentPage { get; set; }

        /// <summary>
        /// 会议总数
        /// </summary>
        public int TotalNumber { get; set; }

        public int PageSize { get; set; }
    }
}
