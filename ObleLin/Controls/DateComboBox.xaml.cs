using System;
using System.Windows.Controls;

namespace ObleLin.Controls
{
    /// <summary>
    /// A date picker that raises SelectedDateChanged only for dates the user picks.
    /// </summary>
    public partial class DateComboBox : UserControl
    {
        bool settingDate;

        public event Action<DateTime> SelectedDateChanged;

        public DateComboBox()
        {
            BizDebugger.Instance.Debug("Start init DateComboBox");
            InitializeComponent();
        }

        public void SetDate(DateTime date)
        {
            settingDate = true;
            if (datePicker.DisplayDateStart > date.Date)
                datePicker.DisplayDateStart = date.Date;
            datePicker.SelectedDate = date.Date;
            settingDate = false;
        }

        /// <summary>
        /// Days before the date can't be picked; a date already shown stays pickable.
        /// </summary>
        public void SetStartDate(DateTime date)
        {
            var shown = datePicker.SelectedDate ?? date.Date;
            datePicker.DisplayDateStart = shown < date.Date ? shown : date.Date;
        }

        private void datePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!settingDate && datePicker.SelectedDate.HasValue)
                SelectedDateChanged?.Invoke(datePicker.SelectedDate.Value);
        }
    }
}
