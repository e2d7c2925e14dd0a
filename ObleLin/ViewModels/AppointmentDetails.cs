using System;

namespace ObleLin.ViewModels
{
	/// <summary>
	/// 预约会议表单中的会议信息
	/// </summary>
	public class AppointmentDetails
	{
		public string MeetingNumber { get; set; }

		public string ConfName { get; set; }

		/// <summary>
		/// 会议密码
		/// </summary>
		public string HostKey { get; set; }

		public DateTime StartTime { get; set; }

		public DateTime EndTime { get; set; }

		public TimeSpan Duration { get { return EndTime - StartTime; } }

		/// <summary>
		/// 1: 允许在主持人之前入会
		/// </summary>
		public int OptionJbh { get; set; }

		/// <summary>
		/// 1: 主持人开启视频 2: 关闭
		/// </summary>
		public int OptionVideoHost { get; set; }

		/// <summary>
		/// 1: 参与者开启视频 2: 关闭
		/// </summary>
		public int OptionVideoParticipants { get; set; }

		/// <summary>
		/// 与会人数
		/// </summary>
		public string ConfNumParties { get; set; }

		/// <summary>
		/// 1: 即时会议
		/// </summary>
		public int Immediately { get; set; }

		public bool IsCycle { get; set; }

		public int RoomId { get; set; }
	}
}
