using ObleLin.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ObleLin.Controls
{
    /// <summary>
    /// The shared rooms, a page at a time, each with the day's meetings.
    /// </summary>
    public partial class MeetingRoomSelectControl : UserControl
    {
        const int PageSize = 5;

        DateTime date;
        DateTime expectedTime;
        int duration;
        int numberParticipant;
        int pageIndex = 1;
        int totalPage;

        public event Action<MeetingRoom, List<DateTime>, DateTime> MeetingRoomSelected;
        public event Action<List<Appointment>> PageChanged;
        public event Action BeforePageChanged;

        public MeetingRoomSelectControl()
        {
            BizDebugger.Instance.Debug("Start init MeetingRoomSelectControl");
            InitializeComponent();
        }

        /// <summary>
        /// Shows the first page of rooms for the date: with an expected time only the rooms free
        /// for the duration from then, with a participant number only the rooms seating as many.
        /// Returns the meetings of the rooms shown.
        /// </summary>
        public List<Appointment> SearchMeetingRooms(DateTime date, DateTime expectedTime, int duration, int numberParticipant)
        {
            this.date = date;
            this.expectedTime = expectedTime;
            this.duration = duration;
            this.numberParticipant = numberParticipant;
            return LoadPage(1);
        }

        List<Appointment> LoadPage(int page)
        {
            var result = App.ConferenceService.GetRoomsAndConfs(date, expectedTime, duration, page, PageSize, numberParticipant);
            var appointments = new List<Appointment>();
            meetingList.Children.Clear();
            foreach (var room in result.Data ?? Enumerable.Empty<Models.Response.RoomBasicMeetingListDataModel>())
            {
                var roomAppointments = room.Confs.Select(c => new Appointment
                {
                    ConfName = c.ConfName,
                    HostName = c.HostName,
                    StartTime = c.StartTime,
                    EndTime = c.StartTime.AddMinutes(c.Duration)
                }).ToList();
                appointments.AddRange(roomAppointments);
                var item = new MeetingItemControl(new MeetingRoom
                {
                    ID = room.RoomId,
                    Name = room.RoomName,
                    SeatNumber = room.RoomParties,
                    AppointmentList = roomAppointments
                }, date);
                item.RoomSelected += Item_RoomSelected;
                meetingList.Children.Add(item);
            }
            pageIndex = page;
            totalPage = result.TotalPage;
            pageText.Text = string.Format("{0} / {1}", pageIndex, Math.Max(totalPage, 1));
            prevPageBtn.IsEnabled = pageIndex > 1;
            nextPageBtn.IsEnabled = pageIndex < totalPage;
            return appointments;
        }

        /// <summary>
        /// The period is the blocks picked in the room; the start is the first of them, else the
        /// searched time.
        /// </summary>
        private void Item_RoomSelected(MeetingItemControl item)
        {
            var period = item.timePicker.SelectedPeriod;
            var start = period.Any() ? period[0] : expectedTime != DateTime.MinValue ? expectedTime : date;
            MeetingRoomSelected?.Invoke(item.Room, period, start);
        }

        void ChangePage(int page)
        {
            BeforePageChanged?.Invoke();
            PageChanged?.Invoke(LoadPage(page));
        }

        private void prevPageBtn_Click(object sender, RoutedEventArgs e)
        {
            ChangePage(pageIndex - 1);
        }

        private void nextPageBtn_Click(object sender, RoutedEventArgs e)
        {
            ChangePage(pageIndex + 1);
        }
    }
}
