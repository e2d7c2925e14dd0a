namespace ObleLin.Models.Response
{
    /// <summary>
    /// 图片返回数据模型
    /// </summary>
    public class ImageDataModel : DataModel
    {
        /// <summary>
        /// 图片数组
        /// </summary>
        public string ImgFile { get; set; }
    }
}
