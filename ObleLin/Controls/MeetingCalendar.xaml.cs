using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ObleLin.Controls
{
    /// <summary>
    /// A month calendar from today on, with the days that hold the user's meetings listed below.
    /// </summary>
    public partial class MeetingCalendar : UserControl
    {
        public static readonly DependencyProperty AppointmentDatesProperty = DependencyProperty.Register(
            "AppointmentDates", typeof(ObservableCollection<DateTime>), typeof(MeetingCalendar), new PropertyMetadata(null));

        bool raiseEvents = true;
        DateTime selectedDate = DateTime.Now;

        /// <summary>
        /// The user picked a day, or SetSelectedDate chose one.
        /// </summary>
        public event Action<DateTime> SelectedDateChanged;

        /// <summary>
        /// The user turned to another month, whose first open day is now selected.
        /// </summary>
        public event Action CalendarDateChanged;

        /// <summary>
        /// SetSelectedDateByOtherEvent chose a day.
        /// </summary>
        public event Action CalendarDateChangedByOther;

        public MeetingCalendar()
        {
            BizDebugger.Instance.Debug("Start init MeetingCalendar");
            InitializeComponent();
            calendar.DisplayDateStart = DateTime.Today;
            Select(DateTime.Now);
        }

        public ObservableCollection<DateTime> AppointmentDates
        {
            get { return (ObservableCollection<DateTime>)GetValue(AppointmentDatesProperty); }
            set { SetValue(AppointmentDatesProperty, value); }
        }

        /// <summary>
        /// The time a meeting booked now starts at by default.
        /// </summary>
        public DateTime CurrentDate
        {
            get { return App.GetMeetingBaseDate(DateTime.Now); }
        }

        /// <summary>
        /// The selected day: today with the current time, any other day at midnight.
        /// </summary>
        public DateTime SelectedDate
        {
            get { return selectedDate; }
        }

        public void SetSelectedDate(DateTime date)
        {
            Select(date);
            SelectedDateChanged?.Invoke(selectedDate);
        }

        public void SetSelectedDateByOtherEvent(DateTime date)
        {
            Select(date);
            CalendarDateChangedByOther?.Invoke();
        }

        public void ResetSelectedDateWithoutEvent(DateTime date)
        {
            Select(date);
        }

        void Select(DateTime date)
        {
            selectedDate = date.Date == DateTime.Today ? DateTime.Now : date.Date;
            raiseEvents = false;
            calendar.SelectedDate = selectedDate.Date;
            calendar.DisplayDate = selectedDate.Date;
            raiseEvents = true;
        }

        private void calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            if (raiseEvents && calendar.SelectedDate.HasValue)
                SetSelectedDate(calendar.SelectedDate.Value);
        }

        private void calendar_DisplayDateChanged(object sender, CalendarDateChangedEventArgs e)
        {
            var month = e.AddedDate ?? DateTime.Today;
            if (!raiseEvents || (month.Year == selectedDate.Year && month.Month == selectedDate.Month))
                return;
            var first = new DateTime(month.Year, month.Month, 1);
            Select(first < DateTime.Today ? DateTime.Today : first);
            CalendarDateChanged?.Invoke();
        }
    }
}
