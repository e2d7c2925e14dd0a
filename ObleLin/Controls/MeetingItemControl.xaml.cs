using ObleLin.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObleLin.Controls
{
    /// <summary>
    /// One room of the room list: its name, seats and the day's blocks its meetings take.
    /// </summary>
    public partial class MeetingItemControl : UserControl
    {
        public event Action<MeetingItemControl> RoomSelected;

        public MeetingItemControl(MeetingRoom room, DateTime date)
        {
            InitializeComponent();
            Room = room;
            roomName.Text = room.Name;
            seatNumber.Text = string.Format(FindResource("appointment_seats").ToString(), room.SeatNumber);
            timePicker.Appointments = room.AppointmentList;
            timePicker.GenerateTimes(date, true);
        }

        public MeetingRoom Room { get; private set; }

        private void selectBtn_Click(object sender, RoutedEventArgs e)
        {
            RoomSelected?.Invoke(this);
        }
    }
}
