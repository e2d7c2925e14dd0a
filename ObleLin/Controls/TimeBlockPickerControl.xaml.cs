/*
 * Builds one Border per quarter hour of a date, tags it with its start time and paints it by
 * Check: occupied, past, selected or free. The selection survives GenerateTimes unless
 * clearSelection is set. Appointments must be set before GenerateTimes, because blocks are
 * repainted only when they are created or clicked.
 */
using ObleLin.Converters;
using ObleLin.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ObleLin.Controls
{
    /// <summary>
    /// The quarter hours of one day in two rows of twelve hours, coloured by the meetings that take
    /// them. In Edit mode a click on a free block adds it to the selected period or removes it.
    /// </summary>
    public partial class TimeBlockPickerControl : UserControl
    {
        static readonly TimeThicknessConverter thicknessConverter = new TimeThicknessConverter();
        static readonly TimeCornerRadiusConverter cornerRadiusConverter = new TimeCornerRadiusConverter();
        /// <summary>
        /// Fill for selected free blocks; one brush is shared by every picker.
        /// </summary>
        static readonly Brush selectedBrush = new SolidColorBrush(Color.FromRgb(50, 185, 175));

        readonly List<DateTime> selected = new List<DateTime>();

        public TimeBlockPickerControl()
        {
            InitializeComponent();
        }

        public TimePickerMode Mode { get; set; }

        public List<Appointment> Appointments { get; set; }

        /// <summary>
        /// Start times of the selected blocks, earliest first.
        /// </summary>
        public List<DateTime> SelectedPeriod
        {
            get { return selected.OrderBy(t => t).ToList(); }
        }

        public void GenerateTimes(DateTime date, bool clearSelection)
        {
            if (clearSelection)
                selected.Clear();
            blockGrid.Children.Clear();
            // Steps from midnight up to, but not including, the next midnight in 15-minute steps,
            // giving 96 blocks; the last block starts at 23:45.
            for (var time = date.Date; time < date.Date.AddDays(1); time = time.AddMinutes(15))
            {
                var block = new Border
                {
                    Tag = time,
                    Height = 16,
                    ToolTip = time.ToString("HH:mm"),
                    BorderBrush = Brushes.Gray,
                    BorderThickness = (Thickness)thicknessConverter.Convert(time, typeof(Thickness), null, CultureInfo.CurrentCulture),
                    CornerRadius = (CornerRadius)cornerRadiusConverter.Convert(time, typeof(CornerRadius), null, CultureInfo.CurrentCulture)
                };
                block.MouseLeftButtonUp += Block_MouseLeftButtonUp;
                Paint(block);
                blockGrid.Children.Add(block);
            }
        }

        InvalidTimeBlockEnum Check(DateTime time)
        {
            // Half-open overlap: a 9:00–10:00 meeting takes the 9:45 block but not the 10:00 one,
            // because 10:00 < 10:00 fails.
            if (Appointments != null && Appointments.Any(a => a.StartTime < time.AddMinutes(15) && time < a.EndTime))
                return InvalidTimeBlockEnum.Occupied;
            // A block counts as past only once its whole quarter is over, so at 9:05 the 9:00
            // block is still free.
            if (time.AddMinutes(15) <= DateTime.Now)
                return InvalidTimeBlockEnum.BeforeNow;
            return InvalidTimeBlockEnum.None;
        }

        void Paint(Border block)
        {
            var time = (DateTime)block.Tag;
            switch (Check(time))
            {
                case InvalidTimeBlockEnum.Occupied:
                    block.Background = Brushes.DarkGray;
                    break;
                case InvalidTimeBlockEnum.BeforeNow:
                    block.Background = Brushes.WhiteSmoke;
                    break;
                default:
                    // Only free blocks show as selected; a selected time that is now occupied or
                    // past stays in SelectedPeriod.
                    block.Background = selected.Contains(time) ? selectedBrush : Brushes.White;
                    break;
            }
        }

        private void Block_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var block = (Border)sender;
            var time = (DateTime)block.Tag;
            if (Mode != TimePickerMode.Edit || Check(time) != InvalidTimeBlockEnum.None)
                return;
            // Remove returns false for a time that is not selected, so each click toggles the
            // block.
            if (!selected.Remove(time))
                selected.Add(time);
            Paint(block);
        }
    }
}
