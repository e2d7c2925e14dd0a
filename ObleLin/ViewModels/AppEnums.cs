namespace ObleLin.ViewModels
{
	/// <summary>
	/// 会议预约状态
	/// </summary>
	public enum AppointmentTypeEnum
	{
		/// <summary>
		/// Selection is ordinal 0, so default(AppointmentTypeEnum) is Selection, not None.
		/// </summary>
		Selection,                          //状态 -- 选中
		Occupied,                           //状态 -- 当前时段已被其他会议室占用
		OccupiedByMe,           //状态 -- 当前时段已被预约者本人占用
		Disabled,                           //状态 -- 无效的选中项，比如选中时段对应了多次会议
		None,                                   //默认状态               
	}

	public enum ConfStatus
	{
		Success,
		/// <summary>
		/// Progressing is 2 and there is no 1, so casting an int of 1 gives an unnamed value.
		/// </summary>
		Progressing = 2
	}

	public enum AccountType
	{
		Shared,
		Exclusive,
		Both
	}
}
