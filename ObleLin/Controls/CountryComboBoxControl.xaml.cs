/*
 * Wraps a popup country list behind a flag image and a phone-prefix label. Clicking the control or
 * its arrow path opens the popup. A selection, whether picked by the user or set in code, updates
 * the display, closes the popup and stores the chosen codes.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using ObleLin.ViewModels;
using System.Windows.Input;

namespace ObleLin.Controls
{
    /// <summary>
    /// CountryComboBoxControl.xaml 的交互逻辑
    /// </summary>
    public partial class CountryComboBoxControl : UserControl
    {
        public CountryComboBoxControl()
        {
            BizDebugger.Instance.Debug("Start init CountryComboBoxControl");
            InitializeComponent();
        }

        private void Path_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            countryListPopup.IsOpen = true;
        }
        /// <summary>
        /// Selecting index 0 raises countryList_SelectionChanged, which fills the image, prefix and
        /// codes. An empty source selects nothing, so the earlier values stay.
        /// </summary>
        public void SetCountrySource(List<CountryInfo> source)
        {
            countryList.ItemsSource = source;
            if (countryList.HasItems)
            {
                countryList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Set only by a selection; it keeps its earlier value until a country is picked.
        /// </summary>
        public int CountryCode { get; set; }

        /// <summary>
        /// Holds the PhonePrefix text of the selected country, not a separately built string.
        /// </summary>
        public string FullCountryCode { get; set; }

        /// <summary>
        /// Clearing the selection, as a new source does, adds no item and changes nothing here.
        /// </summary>
        private void countryList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;
            image.Source = (e.AddedItems[0] as CountryInfo).Image;
            phonePrefix.Text = (e.AddedItems[0] as CountryInfo).PhonePrefix;
            // The popup is closed here so that picking an item dismisses the list.
            countryListPopup.IsOpen = false;

            //保存区号
            CountryCode = (e.AddedItems[0] as CountryInfo).CountryCode;
            FullCountryCode = (e.AddedItems[0] as CountryInfo).PhonePrefix;
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            countryListPopup.IsOpen = true;
        }
    }
}
