/*
 * Works as a drop-down pick list built from a text box, a popup and a list box. Clicking the grid
 * toggles the popup. Choosing an entry copies its text into the text box and closes the popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ObleLin
{
    /// <summary>
    /// ComboBoxWithIconControl.xaml 的交互逻辑
    /// </summary>
    public partial class ComboBoxWithIconControl : UserControl
    {
        public ComboBoxWithIconControl()
        {
            BizDebugger.Instance.Debug("Start init ComboBoxWithIconControl");
            InitializeComponent();
            ListBoxItem lbi = null;
            // The upper bound is exclusive, so this adds nine entries, 1000000 through 1000008.
            for (int i = 1000000; i < 1000009; i++)
            {
                lbi = new ListBoxItem() {  Content = i.ToString() };
                this.meetingListBox.Items.Add(lbi);
            }
        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            meetingListPopup.IsOpen = !meetingListPopup.IsOpen;
        }

        private void meetingListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items are the ListBoxItems added in the constructor, so Content is the number
            // string.
            this.txtMeetingID.Text = (this.meetingListBox.SelectedItem as ListBoxItem).Content.ToString();
            this.meetingListPopup.IsOpen = false;
        }
    }
}
