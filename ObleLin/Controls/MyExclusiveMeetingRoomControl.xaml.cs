/*
 * Edits the settings of the user's own fixed meeting room and starts a meeting in it. Init loads
 * the room's saved options from the conference service into ConfModel once, then fills the number,
 * password, meeting name and checkboxes from that model. Quick start copies the checkboxes and
 * password back into ConfModel, saves them through the account service and starts the conference,
 * keeping a loading box up throughout. The password box also shows placeholder text, which stands
 * for no password, and its key and paste handlers keep spaces, IME input and non-alphanumeric
 * pastes out of it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using ObleLin.Service;
using ObleLin.Models.Response;
using ObleLin.Models.Request;
using ObleLin.ViewModels;

namespace ObleLin.Controls
{
    public partial class MyExclusiveMeetingRoomControl : UserControl, IControlBase
    {
        public ZSConfModel ConfModel { get; set; }

        /// <summary>
        /// Set only when the service returns a room, so a failed lookup is retried on the next
        /// Init.
        /// </summary>
        bool initialized = false;
        void InitMeetingRoom()
        {
            ConfModel.MeetingNumber = App.PrivateMeetingNumber;
            var model = App.ConferenceService.ExclusiveConfigDataModelGetConfBymeetingNumber(App.PrivateMeetingNumber);
            // With no room returned, ConfModel keeps its defaults apart from MeetingNumber.
            if (model != null)
            {
                ConfModel.OptionJbh = model.OptionJbh == OptionJbhStatus.Yes;
                ConfModel.OptionVideoHost = model.optionVideoHost == OptionVideoHostStatus.Yes;
                ConfModel.OptionVideoParticipants = model.optionVideoParticipants == OptionVideoParticipantsStatus.Yes;
                ConfModel.HostKey = model.HostKey;
                initialized = true;
            }
        }

        public MyExclusiveMeetingRoomControl()
        {
            BizDebugger.Instance.Debug("Start init MyExclusiveMeetingRoomControl");
            InitializeComponent();
            ConfModel = new ZSConfModel();
            DataObject.AddPastingHandler(txtPW, new DataObjectPastingEventHandler(PasteHandler));
        }

        public void Init()
        {
            if (!initialized)
            {
                InitMeetingRoom();
            }
            // The placeholders are filled from the right, so 12345678901 shows as "123 4567 8901 "
            // with a trailing literal space.
            meetingNum.Text = string.Format("{0:### #### #### }", Convert.ToInt64(App.PrivateMeetingNumber));

            // The placeholder resource text is shown when there is no saved key.
            if (initialized && !string.IsNullOrEmpty(ConfModel.HostKey))
                txtPW.Text = ConfModel.HostKey;
            else
                txtPW.Text = this.FindResource("myExclusiveMeeting_meetingPW").ToString();

            txtMN.Text = App.NickName + this.FindResource("appointment_defaultMeetingName").ToString();

            hostVideo.IsChecked = ConfModel.OptionVideoHost;
            participantVideo.IsChecked = ConfModel.OptionVideoParticipants;
            beforeHost.IsChecked = ConfModel.OptionJbh;

            App.QuickStartBtn = quickStartBtn;
        }

        private void PopulateInfo()
        {
            ConfModel.OptionJbh = beforeHost.IsChecked == true;
            ConfModel.OptionVideoHost = hostVideo.IsChecked == true;
            ConfModel.OptionVideoParticipants = participantVideo.IsChecked == true;

            // An untouched placeholder becomes an empty HostKey, meaning no password.
            if (txtPW.Text.Equals(this.FindResource("myExclusiveMeeting_meetingPW").ToString()))
                ConfModel.HostKey = string.Empty;
            else
                ConfModel.HostKey = txtPW.Text.Trim();
        }

        #region Button Event

        private void quickStartBtn_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = this.Tag as MainWindow;
            mainWindow.ShowLoadingBox();
            try
            {
                string resultString = string.Empty;
                PopulateInfo();
                // A key may be empty, but a non-empty key must be at least six characters, so
                // "abc12" throws.
                if (!string.IsNullOrEmpty(ConfModel.HostKey) && ConfModel.HostKey.Length < 6)
                    throw new DravaVoUIBizException(this.TryFindResource("InvalidMeetingPassword").ToString());

                // This returns after PopulateInfo but before anything is saved, and the finally
                // block still hides the loading box.
                if (App.InMeetingProcess)//如果会议已经开始，则不处理
                    return;

                App.AccountService.ModifyConfRoom(ConfModel);

                // The spaces added by the display format are removed to recover the bare meeting
                // number.
                App.ConferenceService.StartConference(meetingNum.Text.Replace(" ", ""), ref resultString, null, true, true);

                // Prepare a meeting
                App.PrepareStartMeeting("");
            }
            catch (Exception)
            {
                App.ReleaseMeeting();   // Release meeting to prevent started meeting aborting
                throw;
            }
            finally
            {
                mainWindow.HideLoadingBox();
            }
        }

        #endregion

        private void txtPWPlaceholder_GotFocus(object sender, RoutedEventArgs e)
        {
            // The placeholder is cleared on focus so the user types into an empty box.
            if (txtPW.Text == this.FindResource("myExclusiveMeeting_meetingPW").ToString())
            {
                txtPW.Text = "";
            }
        }

        private bool IsAlphabetic(string s)
        {
            Regex regex = new Regex("^[a-zA-Z0-9]+$");
            return regex.IsMatch(s);
        }
        private void txtPW_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Swallowing these keys stops typed spaces and composed IME text, and pastes are
            // filtered separately below.
            if (e.Key == Key.Space || e.Key == Key.ImeProcessed)
                e.Handled = true;
        }
        private void PasteHandler(object sender, DataObjectPastingEventArgs e)
        {
            bool isText = false;
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string text = e.DataObject.GetData(typeof(string)) as string;
                // The whole pasted string must be ASCII letters or digits, so one other character
                // cancels the entire paste.
                if (IsAlphabetic(text))
                    isText = true;
            }
            //把指令置为取消粘贴
            if (!isText)
                e.CancelCommand();
        }
    }
}
