/*
 * Kinds of item a delete operation can act on.
 */
namespace ObleLin
{
	public enum DeleteOperationType
	{
		Appointment,
		VideoFile	//新增"删除录像文件"类型，用于区分了录像管理界面执行唯一"删除操作"
	}
}
