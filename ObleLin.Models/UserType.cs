/*
 * Room filter values, where All, Shared and Privated have the values 0, 1 and 2.
 */
namespace ObleLin.Models
{
    //状态 0:全部房间;1:共享房间;2:个人房间
    public enum UserType
    {
        All,
        Shared,
        Privated
    }
}
