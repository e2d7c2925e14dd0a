/*
 * Enums for a time picker's mode and an invalid time block's cause.
 */
namespace ObleLin.Controls
{
	public enum TimePickerMode
	{
		Display,
		Edit,
	}

	public enum InvalidTimeBlockEnum
	{
		Occupied,
		BeforeNow,
		None,
	}
}
