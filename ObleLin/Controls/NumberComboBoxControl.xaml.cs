/*
 * Keeps the chosen number in two places: the selected list item, whose Tag holds it, and the text
 * box, which can also show a number no item carries. SelectedNumber reads the item first and falls
 * back to parsing the text, so an unlisted value set by SetNumber can still be read back. Picking
 * an item copies its text, closes the popup and raises SelectedNumberChanged.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace ObleLin.Controls
{
    /// <summary>
    /// A drop-down of numbers; each item shows a text and carries its number.
    /// </summary>
    public partial class NumberComboBoxControl : UserControl
    {
        public event Action<int> SelectedNumberChanged;

        public NumberComboBoxControl()
        {
            BizDebugger.Instance.Debug("Start init NumberComboBoxControl");
            InitializeComponent();
        }

        public void AddItem(int number)
        {
            // The number itself becomes the displayed text.
            AddItem(number, number);
        }

        public void AddItem(object text, int number)
        {
            numberList.Items.Add(new ListBoxItem { Content = text, Tag = number });
        }

        /// <summary>
        /// An index past the items selects nothing.
        /// </summary>
        public void SelectItemIndex(int index)
        {
            if (index >= 0 && index < numberList.Items.Count)
                numberList.SelectedIndex = index;
        }

        /// <summary>
        /// Selects the item carrying the number; a number no item carries is shown as it is.
        /// </summary>
        public void SetNumber(int number)
        {
            // Every Tag is unboxed as int, so items must come from AddItem; with no match the
            // selection becomes null.
            numberList.SelectedItem = numberList.Items.Cast<ListBoxItem>().FirstOrDefault(i => (int)i.Tag == number);
            if (numberList.SelectedItem == null)
                selectedNumberTxt.Text = number.ToString();
        }

        public int SelectedNumber
        {
            get
            {
                var item = numberList.SelectedItem as ListBoxItem;
                if (item != null)
                    return (int)item.Tag;
                int number;
                // Empty or non-numeric text reads as 0.
                return int.TryParse(selectedNumberTxt.Text, out number) ? number : 0;
            }
        }

        private void numberList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = numberList.SelectedItem as ListBoxItem;
            if (item == null)
                return;
            selectedNumberTxt.Text = item.Content.ToString();
            numberPopup.IsOpen = false;
            // This also fires when SetNumber or SelectItemIndex selects an item from code, not
            // only on a click.
            SelectedNumberChanged?.Invoke((int)item.Tag);
        }

        private void border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (IsEnabled)
                numberPopup.IsOpen = !numberPopup.IsOpen;
        }
    }
}
