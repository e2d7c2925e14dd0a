/*
 * A WPF hour-and-minute picker. Two text boxes hold the hour and minute. The SelectedTime getter
 * rebuilds a DateTime from their text on the date part of the stored value, and its setter writes
 * a time back into both boxes and raises SelectedTimeChanged when the time differs. Arrow keys,
 * the add button and the popup list all change the time through that setter, stepping by one hour
 * or 15 minutes depending on which box last had focus. Focus handlers keep the flags and highlight
 * colours these steps read, and the hour box builds its value from typed digits itself.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace ObleLin.Controls
{
    /// <summary>
    /// TimeInputControl.xaml 的交互逻辑
    /// </summary>
    public partial class TimeInputControl : UserControl
    {
        /// <summary>
        /// Holds the date part the getter uses and the last valid time; DateTime.MinValue means
        /// nothing was set yet, and the getter then substitutes the current time.
        /// </summary>
        DateTime theSelectedTime= DateTime.MinValue;
        /// <summary>
        /// The boxes SetFocusStatus recolours: the focused one gets SkyBlue and every other one
        /// gets White.
        /// </summary>
        List<TextBox> innerControls = new List<TextBox>();
        public TimeInputControl()
        {
            BizDebugger.Instance.Debug("Start init TimeInputControl");
            InitializeComponent();
            innerControls.Add(textBox_H);
            innerControls.Add(textBox_M);

            this.PreviewKeyDown+= TimeInputControl_PreviewKeyDown;
            // LostFocus bubbles up from the inner boxes, so this reset to White also runs when
            // focus moves from one box to the other; the GotFocus handler of the box receiving
            // focus then highlights it again.
            this.LostFocus += TimeInputControl_LostFocus;
        }

        private void TimeInputControl_LostFocus(object sender, RoutedEventArgs e)
        {
            textBox_H.Background = Brushes.White;
            textBox_M.Background = Brushes.White;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Runs on every render, so the hour box margin follows the control's current width.
            LayoutControls();
        }

       
        private void LayoutControls()
        {
            double innerElement_Total_Width = textBox_M.ActualWidth + textBox_H.ActualWidth+label.ActualWidth+ subTimeBtn.ActualWidth;

            double theMaxOffset = this.ActualWidth - innerElement_Total_Width;
            var left = (theMaxOffset) / 2;

            // Uses a fifth of half the spare width as the hour box's left margin: a control 200
            // wide holding 150 of content leaves 50, half of that is 25, so the margin is 5.
            Thickness new_Margin = new Thickness(left / 5, 0, 0, 0);
            textBox_H.Margin = new_Margin;
        }

        private void TimeInputControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The event is not marked handled, so the arrow key still reaches the focused box
            // after the time or focus has changed.
            if (e.Key == Key.Up || e.Key == Key.Down||e.Key==Key.Left||e.Key==Key.Right)
            {          
                SwitchAndSetTextbox(e.Key);
            }
        }

        public event Action<DateTime> SelectedTimeChanged;
        public DateTime SelectedTime
        {
            private set
            {
                // Read through the getter, so the comparison is against the time the boxes
                // currently show and not only the stored field.
                DateTime oldTime = this.SelectedTime;
                // Pads hour and minute to two digits, e.g. 9:05 is shown as "09" and "05".
                if (value.Minute.ToString().Trim().Length == 1)
                {
                    textBox_M.Text = "0"+value.Minute.ToString();
                }
                else
                {
                    textBox_M.Text = value.Minute.ToString();
                }
                if (value.Hour.ToString().Trim().Length == 1)
                {
                    textBox_H.Text = "0"+value.Hour.ToString();
                }
                else
                {
                    textBox_H.Text = value.Hour.ToString();
                }
                theSelectedTime = value;

             
                // Listeners fire only on an actual change; setting the same time again rewrites
                // the text but raises nothing.
                if (oldTime != value && SelectedTimeChanged != null)
                {
                     SelectedTimeChanged(value);
                }
            }

            get
            {
                if (theSelectedTime == DateTime.MinValue)
                    theSelectedTime = DateTime.Now;
                // Single digits are padded because the exact format needs two digits each, so "9"
                // and "5" become "09:05".
                string theHourPara = textBox_H.Text.Trim();
                if (theHourPara.Length == 1)
                    theHourPara = "0" + theHourPara;

                string theMinPara = textBox_M.Text.Trim();
                if (theMinPara.Length == 1)
                    theMinPara = "0" + theMinPara;

                // Year, month and day come from the stored time and only hour and minute come from
                // the boxes, so stepping past midnight with AddHours moves this date to the next
                // day.
                var theMonthPara = theSelectedTime.Month.ToString();
                if (theMonthPara.Length == 1)
                    theMonthPara = "0" + theMonthPara;

                var theDayPara = theSelectedTime.Day.ToString();
                if (theDayPara.Length == 1)
                    theDayPara = "0" + theDayPara;



                string theTimeStr = theSelectedTime.Year.ToString() + "-"+theMonthPara+"-"+theDayPara+ " " + theHourPara + ":" + theMinPara;
                // If the text does not parse (an empty box, or an hour such as "25"), the stored
                // value is kept, so stepping and listeners go on from the last valid time.
                DateTime theParsedTime;
                if (DateTime.TryParseExact(theTimeStr, "yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.CurrentCulture,
                                   System.Globalization.DateTimeStyles.None, out theParsedTime))
                    theSelectedTime = theParsedTime;

                return theSelectedTime;
            }
        }

        /// <summary>
        /// Record which box last received focus; only the GotFocus handlers set them, LostFocus
        /// does not clear them, and both stay false until a box is first focused.
        /// </summary>
        private bool is_H_GetFocus = false;
        private bool is_M_GetFocus = false;

        /// <summary>
        /// Steps by one hour when the hour box was last focused and by 15 minutes otherwise, giving
        /// focus and the highlight back to that box; steps are not rounded, so 10:07 plus 15
        /// minutes is 10:22.
        /// </summary>
        void AddTimeOrSubTime(bool isAdd)
        {
            if (is_H_GetFocus)
            {
                textBox_H.Focus();
                textBox_H.Background = Brushes.SkyBlue;

                if (isAdd)
                {
                    this.SelectedTime = SelectedTime.AddHours(1);
                }
                else
                {
                    this.SelectedTime = SelectedTime.AddHours(-1);
                }
            }
            else if (is_M_GetFocus)
            {
                textBox_M.Focus();
                textBox_M.Background = Brushes.SkyBlue;

                if (isAdd)
                {
                    this.SelectedTime = SelectedTime.AddMinutes(15);
                }
                else
                {
                    this.SelectedTime = SelectedTime.AddMinutes(-15);
                }
            } else
            {
                if (isAdd)
                {
                    this.SelectedTime = SelectedTime.AddMinutes(15);
                }
                else
                {
                    this.SelectedTime = SelectedTime.AddMinutes(-15);
                }
            }
        }

        /// <summary>
        /// Up and Down step by 15 minutes only when the minute box was last focused, and by one
        /// hour otherwise, including before either box has had focus, where AddTimeOrSubTime steps
        /// by minutes instead.
        /// </summary>
        void SwitchAndSetTextbox(Key key)
        {
            if (key == Key.Up)
            {
                if (is_M_GetFocus)
                {
                    this.SelectedTime = SelectedTime.AddMinutes(15);
                }
                else
                {
                    this.SelectedTime = SelectedTime.AddHours(1);
                }
            }
            else if (key == Key.Down)
            {
                if (is_M_GetFocus)
                {
                    this.SelectedTime = SelectedTime.AddMinutes(-15);
                }
                else
                {
                    this.SelectedTime = SelectedTime.AddHours(-1);
                }
            }
            

            // Left and Right move keyboard focus between the hour and minute boxes by directional
            // traversal, and only when one of those two boxes holds keyboard focus.
            if (key == Key.Left)
            {
                TraversalRequest tRequest = new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Right);
                UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                if (keyboardFocus == textBox_H)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }
                else if (keyboardFocus == textBox_M)
                {
                    TraversalRequest tRequest1 = new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Left);
                    keyboardFocus.MoveFocus(tRequest1);
                }
            }
            else if (key == Key.Right)
            {
                TraversalRequest tRequest = new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Left);
                UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                if (keyboardFocus == textBox_M)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }
                else if (keyboardFocus == textBox_H)
                {
                    TraversalRequest tRequest1 = new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Right);
                    textBox_H.MoveFocus(tRequest1);
                }
            }
        }

        /// <summary>
        /// When the given control holds keyboard focus, focus moves in the arrow's direction; when
        /// any other element holds it, focus moves from that element the opposite way.
        /// </summary>
        void SwitchControls(Key key, Control control)
        {
            if (key == Key.Left)
            {
                TraversalRequest tRequest = new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Left);
                UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                if (keyboardFocus == control)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }
                else
                {
                    TraversalRequest tRequest1 = new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Right);
                    keyboardFocus.MoveFocus(tRequest1);
                }
            }
            else if (key == Key.Right)
            {
                TraversalRequest tRequest = new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Right);
                UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                if (keyboardFocus == control)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }
                else
                {
                    TraversalRequest tRequest1 = new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Left);
                    keyboardFocus.MoveFocus(tRequest1);
                }
            }
        }
        

        private void addTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            AddTimeOrSubTime(true);
        }

        private void subTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Opens the popup holding the time list, or closes it if it is already open.
            this.timePopup.IsOpen = !this.timePopup.IsOpen;
        }

        /// <summary>
        /// 设置初始时间
        /// </summary>
        /// <param name="newTime"></param>
        public void SetTime(DateTime newTime)
        {
            if (newTime.Minute.ToString().Trim().Length == 1)
            {
                textBox_M.Text = "0" + newTime.Minute.ToString();
            }
            else
            {
                textBox_M.Text = newTime.Minute.ToString();
            }
            if (newTime.Hour.ToString().Trim().Length == 1)
            {
                textBox_H.Text = "0" + newTime.Hour.ToString();
            }
            else
            {
                textBox_H.Text = newTime.Hour.ToString();
            }

            // The popup list is rebuilt to start at this time.
            SetListTime(newTime);
            // Stored directly instead of through SelectedTime, so SelectedTimeChanged is not
            // raised for the initial time.
            this.theSelectedTime = newTime;
        }

        public void ClosePopup()
        {
            this.timePopup.IsOpen = false;
        }

        /// <summary>
        /// 初始列表时间
        /// </summary>
        /// <param name="newTime"></param>
        public void SetListTime(DateTime newTime)
        {
            // Lists times from newTime in 15-minute steps up to, but not including, the next
            // midnight, and always at least one entry: from 22:10 it lists 22:10, 22:25 and so on
            // to 23:55, since 00:10 reaches the limit.
            timeList.Items.Clear();

            DateTime targetDateTime = newTime.Date.AddDays(1);
            DateTime tempDateTime = newTime;
            while (true)
            {
                ListBoxItem newItem = new ListBoxItem();
                newItem.Content = tempDateTime.ToString(@"HH : mm");
                // The Tag keeps the full DateTime, date included, which listboxitemClick turns
                // back into SelectedTime.
                newItem.Tag = tempDateTime;
                newItem.Selected += listboxitemClick;
                timeList.Items.Add(newItem);
                tempDateTime = tempDateTime.AddMinutes(15);
                if (tempDateTime>=targetDateTime)
                {
                    return;
                }
                
            }
        }

        void listboxitemClick(object sender, EventArgs e)
        {
            // The Tag goes through its string form and is parsed back with the current culture.
            this.SelectedTime = DateTime.Parse((sender as ListBoxItem).Tag.ToString());            
        }
        
        private void TimeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            timePopup.IsOpen = false;
        }

        void SetFocusStatus(TextBox focusedControl)
        {
            foreach (var item in this.innerControls)
            { 
                if (item == focusedControl)
                    item.Background = Brushes.SkyBlue;
                else
                    item.Background = Brushes.White;
            }

        }

        private void textBox_H_GotFocus(object sender, RoutedEventArgs e)
        {
            SetFocusStatus(textBox_H);
            is_H_GetFocus = true;
            is_M_GetFocus = false;
            // Removing the PreviewMouseDown handler, which focuses the box and swallows the click
            // so this selection is kept, lets later clicks place the caret normally.
            if (sender != null)
            {
                (sender as TextBox).SelectAll();
                (sender as TextBox).PreviewMouseDown -= textBox_H_PreviewMouseDown;
            }
        }

        private void textBox_H_LostFocus(object sender, RoutedEventArgs e)
        {
            // Pads a single digit, e.g. "7" becomes "07", then reports the time read back through
            // the getter, which also refreshes the stored field; this is raised even when the time
            // did not change.
            TextBox focusedTextbox = (sender as TextBox);
            if (focusedTextbox.Text.Trim().Length == 1)
                focusedTextbox.Text = "0" + focusedTextbox.Text.Trim();
            if (SelectedTimeChanged != null)
                SelectedTimeChanged(this.SelectedTime);
        }

        private void textBox_H_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Focus();
                // Handling the click keeps the default mouse handling from replacing the selection
                // made in GotFocus.
                e.Handled = true;
            }
        }

        private void textBox_M_GotFocus(object sender, RoutedEventArgs e)
        {
            SetFocusStatus(textBox_M);
            is_M_GetFocus = true;
            is_H_GetFocus = false;
            if (sender != null)
            {
                (sender as TextBox).SelectAll();
            }
        }


        /// <summary>
        /// Builds the hour digit by digit. After "0" or "1" any digit is appended ("1" then 5 gives
        /// "15"). After "2" only 0 to 3 is appended, and a larger digit replaces it ("2" then 5
        /// gives "5"). After a single digit from 3 to 9, or after any two-digit value, the new
        /// digit starts over.
        /// </summary>
        void CheckInput_H_Value(int enteredValue)
        {
            string theOldValue = this.textBox_H.Text.Trim();
            // An empty box or text that is not a number is cleared, so the digit starts over.
            int theOldValueInt;
            if (!int.TryParse(theOldValue, out theOldValueInt))
                this.textBox_H.Text = "";
            if (theOldValue.Length==2)
            {
                this.textBox_H.Text = "" ;
            }
            if (theOldValueInt > 9)
            {
                this.textBox_H.Text = enteredValue.ToString();
            }
            else
            {
                if (theOldValueInt > 2)
                {
                    this.textBox_H.Text = enteredValue.ToString();
                }
                else if (theOldValueInt == 2)
                {
                    if (enteredValue > 3)
                      this.textBox_H.Text = enteredValue.ToString();
                    else
                      this.textBox_H.Text = this.textBox_H.Text + enteredValue.ToString();
                }
                else if (theOldValueInt == 0)
                {                    
                  this.textBox_H.Text = this.textBox_H.Text + enteredValue.ToString();
                }
                else
                {
                    this.textBox_H.Text = this.textBox_H.Text + enteredValue.ToString();
                }

            }
        }

      
        private void textBox_H_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex reg = new Regex("[^0-9]+");
            // True when the input holds only digits; any other input is dropped.
            bool isMatch = !reg.IsMatch(e.Text);
            if (isMatch)
               CheckInput_H_Value(int.Parse(e.Text));
            // Always handled, so the box never inserts text itself and CheckInput_H_Value alone
            // sets the hour text.
            e.Handled = true;
        }


        private void textBox_H_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back || e.Key == Key.Delete)
            {
                // Back and Delete are swallowed, so the hour text changes only through typed
                // digits or the code that sets the time.
                e.Handled = true;
            }
        }
    }
}
