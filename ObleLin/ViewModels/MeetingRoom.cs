/*
 * A plain data holder; AppointmentList stays null until it is set.
 */
using System.Collections.Generic;

namespace ObleLin.ViewModels
{
	/// <summary>
	/// 会议室及其会议
	/// </summary>
	public class MeetingRoom
	{
		public int ID { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// 容纳人数
		/// </summary>
		public int SeatNumber { get; set; }

		public List<Appointment> AppointmentList { get; set; }
	}
}
