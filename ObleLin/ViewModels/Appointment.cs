/*
 * A plain data holder; StartMeeting in MainWindow fills only MeetingNumber, StartTime, TUserID and
 * TToken.
 */
using System;

namespace ObleLin.ViewModels
{
	/// <summary>
	/// 列表中的一次会议
	/// </summary>
	public class Appointment
	{
		public string MeetingNumber { get; set; }

		public string ConfName { get; set; }

		public string HostName { get; set; }

		public DateTime StartTime { get; set; }

		public DateTime EndTime { get; set; }

		public string TUserID { get; set; }

		public string TToken { get; set; }

		public string zak { get; set; }
	}
}
