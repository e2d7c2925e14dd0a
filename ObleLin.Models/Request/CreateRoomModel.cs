/*
 * Request body for creating a dedicated room; beyond the credentials it carries only the integer
 * party count.
 */
namespace ObleLin.Models.Request
{
    /// <summary>
    /// 创建专属房间
    /// </summary>
    public class CreateRoomModel : BaseTokenDataModel
    {
        public CreateRoomModel(string userName, string hashedPassword) : base(userName, hashedPassword)
        {
        }

        public int RoomParties { get; set; }
    }
}
