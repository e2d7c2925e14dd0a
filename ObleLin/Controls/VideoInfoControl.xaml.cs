/*
 * Heads one day's group in the recordings list; its GroupDate dependency property holds that day
 * and defaults to DateTime.MinValue until set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObleLin.Controls
{
    /// <summary>
    /// VideoInfoControl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoInfoControl : UserControl
    {
        public VideoInfoControl()
        {
            BizDebugger.Instance.Debug("Start init VideoInfoControl");
            InitializeComponent();
        }

        #region GroupDate
        /// <summary>
        /// GroupDate
        /// </summary>
        public static readonly DependencyProperty GroupDateProperty =
            DependencyProperty.Register("GroupDate", typeof(DateTime), typeof(VideoInfoControl), new PropertyMetadata(DateTime.MinValue));

        /// <summary>
        /// 分组日期
        /// </summary>
        public DateTime GroupDate
        {
            get
            {
                return (DateTime)GetValue(GroupDateProperty);
            }

            set
            {
                // The old value is read before SetValue so that the arguments passed to
                // OnPropertyChanged carry both the old and the new date.
                DateTime oldValue = GroupDate;
                SetValue(GroupDateProperty, value);
                this.OnPropertyChanged(new DependencyPropertyChangedEventArgs(VideoInfoControl.GroupDateProperty, oldValue, value));
            }
        }
        #endregion
    }
}
