/*
 * Builds the page list in menu order and, on each menu change, shows one page and either calls its
 * Init or reloads the meetings list. The other views are overlay panels inside this window,
 * toggled by Visibility. A delete confirmation keeps its kind and target in fields from
 * ShowDeleteConfirm until the OK click acts on them. An invitation reads the InviteMeeting*
 * properties, so they must be set before InvitationType is assigned or ShowInviteBox runs. Server
 * callbacks arrive through ICallbackNotificator and each one shows a message.
 */
using Microsoft.Office.Interop.Outlook;
using ObleLin.Controls;
using ObleLin.Models.Response;
using ObleLin.Properties;
using ObleLin.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ConfStatus = ObleLin.Models.Response.ConfStatus;

namespace ObleLin
{
    /// <summary>
    /// The main window: the menu shows the user's meetings, the booking form, the exclusive room
    /// and the recordings; the overlays show messages, confirmations, invitations and the free
    /// times offered for a booking that clashed.
    /// </summary>
    public partial class MainWindow : Window, ICallbackNotificator
    {
        /// <summary>
        /// The meetings list covers today and the days after it.
        /// </summary>
        const int MeetingListDays = 30;

        /// <summary>
        /// Indexed by first-level menu position: 0 meetings list, 1 booking form, 2 exclusive room,
        /// 3 recordings. The menu handler and DisplayMenuByRole depend on this order.
        /// </summary>
        readonly UIElement[] pages;
        /// <summary>
        /// Null until Window_Loaded creates it with this window as Owner; WPF accepts a window as
        /// Owner only after that window has been shown.
        /// </summary>
        LoadingWindow loadingWindow;
        InvitationType invitationType;
        /// <summary>
        /// Status of the meeting picked for inviting, passed on when SMS is sent.
        /// </summary>
        ConfStatus inviteConfStatus;
        /// <summary>
        /// Set together with deleteTarget by ShowDeleteConfirm and read when OK is clicked. The
        /// target is a meeting number for a booking and a folder path for a recording.
        /// </summary>
        DeleteOperationType deleteOperationType;
        string deleteTarget;

        /// <summary>
        /// Raised right after a recording folder is deleted.
        /// </summary>
        public event Action DelVideoFileFinished;

        public MainWindow()
        {
            BizDebugger.Instance.Debug("Start init MainWindow");
            InitializeComponent();
            App.TheVCMainWindow = this;
            // The order must match the first-level menu items.
            pages = new UIElement[] { meetingsPage, appointmentControl, exclusiveRoomControl, videoFileListControl };
            // Each of these three controls receives this window in its Tag.
            appointmentControl.Tag = exclusiveRoomControl.Tag = videoFileListControl.Tag = this;
            // The handler indexes pages, so it is hooked only after pages is built.
            firstLevelMenu.MenuItemIndexChanged += firstLevelMenu_MenuItemIndexChanged;
            nickNameText.Text = App.NickName;
            RefreshHeadPicture(App.HeadPictureUrl);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            loadingWindow = new LoadingWindow { Owner = this };
            firstLevelMenu.SetParentMenuSelectedItemIndexWithSpecificItemIndex(0, 0);
        }

        #region Menu

        /// <summary>
        /// Booking, the menu's second item, is offered only to accounts that may create meetings.
        /// </summary>
        public void DisplayMenuByRole()
        {
            // Children[1] is the booking item, matching pages[1].
            firstLevelMenu.Children[1].Visibility = App.IsSupportCreateNewUser ? Visibility.Visible : Visibility.Collapsed;
        }

        private void firstLevelMenu_MenuItemIndexChanged(int oldIndex, int newIndex, string title, string name)
        {
            // An index outside the four pages, such as -1, changes nothing, not even the title.
            if (newIndex < 0 || newIndex >= pages.Length)
                return;
            pageTitle.Text = title;
            for (int i = 0; i < pages.Length; i++)
                pages[i].Visibility = i == newIndex ? Visibility.Visible : Visibility.Collapsed;
            // A page that implements IControlBase sets itself up in Init. For any other page
            // LoadMeetings runs, so the list is reloaded on each visit.
            var page = pages[newIndex] as IControlBase;
            if (page != null)
                page.Init();
            else
                LoadMeetings();
        }

        #endregion

        #region Meetings

        void LoadMeetings()
        {
            // The range runs from today's midnight to midnight 30 days on.
            var meetings = App.ConferenceService.GetConfsByLoginNameAndTime(DateTime.Today, DateTime.Today.AddDays(MeetingListDays));
            meetingList.ItemsSource = meetings;
            // The "no meetings" text shows only when the result is empty.
            noMeetingsText.Visibility = meetings.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

        private void MeetingAction_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves every action button in the list. The meeting comes from the
            // clicked button's DataContext, and a click that isn't on a button bound to a meeting
            // is ignored.
            var button = e.OriginalSource as Button;
            var meeting = button == null ? null : button.DataContext as MeetingDataModel;
            if (meeting == null)
                return;
            // The button's Tag names the action; an unknown tag does nothing.
            switch (button.Tag as string)
            {
                case "start":
                    StartMeeting(meeting);
                    break;
                case "edit":
                    EditMeeting(meeting);
                    break;
                case "cancel":
                    ShowDeleteConfirm(DeleteOperationType.Appointment, meeting.MeetingNumber);
                    break;
                case "invite":
                    // Set before InvitationType, whose setter can open Outlook with these values,
                    // and before ShowInviteBox, which reads them.
                    InviteMeetingNumber = meeting.MeetingNumber;
                    InviteMeetingName = meeting.ConfName;
                    InviteMeetingStartTime = meeting.StartTime;
                    InviteMeetingDuration = meeting.Duration;
                    inviteConfStatus = meeting.ConfStatus;
                    InvitationType = InvitationType.Text;
                    // 0 selects the new-meeting title.
                    ShowInviteBox(0);
                    break;
            }
        }

        void StartMeeting(MeetingDataModel meeting)
        {
            // StartConference leaves this empty on success; otherwise it writes a resource key
            // here, which is looked up for the message below.
            string errorMsg = string.Empty;
            ShowLoadingBox();
            try
            {
                // Only the number, start time and the two tokens are passed; the other fields stay
                // unset.
                App.ConferenceService.StartConference(new Appointment
                {
                    MeetingNumber = meeting.MeetingNumber,
                    StartTime = meeting.StartTime,
                    TUserID = meeting.TUserID,
                    TToken = meeting.TToken
                }, ref errorMsg);
            }
            finally
            {
                // In finally so the loading box goes away even if the call throws.
                HideLoadingBox();
            }
            if (string.IsNullOrEmpty(errorMsg))
                App.PrepareStartMeeting(meeting.MeetingNumber);
            else
                ShowMessageBox(FindResource(errorMsg).ToString(), "");
        }

        /// <summary>
        /// Fills the booking form with the meeting and shows it without the reset of Init.
        /// </summary>
        void EditMeeting(MeetingDataModel meeting)
        {
            // Fetched again by number because the list item lacks the host key and options that
            // the form needs.
            var conf = App.ConferenceService.GetConfBymeetingNumber(meeting.MeetingNumber);
            if (conf == null)
            {
                ShowMessageBox(FindResource("MeetingNumberNotExists").ToString(), "");
                return;
            }
            // The end time is the start plus the duration in minutes, so a 10:00 start with 90
            // gives 11:30.
            appointmentControl.SetAppointmentInfo(new AppointmentDetails
            {
                MeetingNumber = conf.MeetingNumber,
                ConfName = conf.MeetingName,
                HostKey = conf.HostKey,
                StartTime = conf.StartTime,
                EndTime = conf.StartTime.AddMinutes(conf.Duration),
                OptionJbh = (int)conf.OptionJbh,
                OptionVideoHost = (int)conf.optionVideoHost,
                OptionVideoParticipants = (int)conf.optionVideoParticipants,
                ConfNumParties = conf.ConfNumParties.ToString()
            }, conf.ConfNumParties, string.Empty);
            // Must be set before the menu switch below, whose page change would otherwise run Init
            // and reset the filled form.
            appointmentControl.ignoreInit = true;
            // Index 1 is the booking page.
            firstLevelMenu.SelectedMenuItemIndex = 1;
        }

        #endregion

        #region Loading and message boxes

        public void ShowLoadingBox()
        {
            // Calls made before Window_Loaded do nothing, because the loading window doesn't exist
            // yet.
            if (loadingWindow != null)
                loadingWindow.ShowLoading(Top, Left);
        }

        public void HideLoadingBox()
        {
            if (loadingWindow != null)
                loadingWindow.HideLoading();
        }

        public void ShowMessageBox(string message, string title)
        {
            // There is one message panel, so a new message replaces whatever it showed.
            messageTitle.Text = title;
            messageText.Text = message;
            messagePanel.Visibility = Visibility.Visible;
        }

        private void messageOkBtn_Click(object sender, RoutedEventArgs e)
        {
            messagePanel.Visibility = Visibility.Collapsed;
        }

        public void RefreshHeadPicture(string headPictureUrl)
        {
            Uri uri;
            // Only an absolute URI is loaded; a relative, malformed or empty URL leaves no picture
            // instead of throwing.
            headPicture.Source = Uri.TryCreate(headPictureUrl, UriKind.Absolute, out uri) ? new BitmapImage(uri) : null;
        }

        #endregion

        #region Delete confirmation

        void ShowDeleteConfirm(DeleteOperationType type, string target)
        {
            deleteOperationType = type;
            deleteTarget = target;
            // Any type other than Appointment gets the recording text.
            confirmText.Text = FindResource(type == DeleteOperationType.Appointment ? "delete_appointmentConfirm" : "delete_videoFileConfirm").ToString();
            confirmPanel.Visibility = Visibility.Visible;
        }

        public void ShowDelVideoFileConfirm(string folderPath)
        {
            ShowDeleteConfirm(DeleteOperationType.VideoFile, folderPath);
        }

        private void confirmOkBtn_Click(object sender, RoutedEventArgs e)
        {
            confirmPanel.Visibility = Visibility.Collapsed;
            if (deleteOperationType == DeleteOperationType.Appointment)
            {
                // CancelConf returns the server status, "100" on success. The list is then
                // reloaded so the cancelled meeting disappears.
                if (App.ConferenceService.CancelConf(deleteTarget) == "100")
                    LoadMeetings();
                else
                    ShowMessageBox(FindResource("common_failed").ToString(), "");
            }
            else
            {
                App.RecordService.DeleteRecord(deleteTarget);
                // The ?. skips raising the event when nothing subscribes.
                DelVideoFileFinished?.Invoke();
            }
        }

        private void confirmCancelBtn_Click(object sender, RoutedEventArgs e)
        {
            confirmPanel.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Invitations

        /// <summary>
        /// Set before InvitationType and ShowInviteBox, which read these.
        /// </summary>
        public string InviteMeetingNumber { get; set; }
        public string InviteMeetingName { get; set; }
        public DateTime InviteMeetingStartTime { get; set; }
        public int InviteMeetingDuration { get; set; }

        /// <summary>
        /// While set, choosing the Mail invitation opens an Outlook meeting request.
        /// </summary>
        public bool IsStartMail { get; set; }

        public InvitationType InvitationType
        {
            get { return invitationType; }
            set
            {
                invitationType = value;
                // Each assignment of Mail opens another request, because there is no check for an
                // unchanged value.
                if (IsStartMail && value == InvitationType.Mail)
                    OpenMailAppointment();
            }
        }

        static string InviteLanguage
        {
            // Any culture starting with "en" gives English: "en-US" gives "en", while "zh-CN" and
            // "fr-FR" both give "zh".
            get { return Settings.Default.Culture.StartsWith("en") ? "en" : "zh"; }
        }

        /// <summary>
        /// Shows the invitation to the meeting set in InviteMeeting*: type 0 for a new meeting, 1
        /// for a changed one. Text and TextOnly show the SMS text, Text with the sending of it;
        /// Copy and CopyOnly show the e-mail text.
        /// </summary>
        public void ShowInviteBox(int type)
        {
            string meetingUrl;
            // Only Text and TextOnly use the SMS text. Every other type gets the e-mail text, and
            // its meeting URL is discarded.
            var text = InvitationType == InvitationType.Text || InvitationType == InvitationType.TextOnly
                ? App.ConferenceService.SMSInfo(InviteMeetingNumber, InviteLanguage)
                : App.ConferenceService.EmailInfo(InviteMeetingNumber, InviteLanguage, out meetingUrl);
            // Any type other than 0 gets the changed-meeting title.
            ShowInvitation(FindResource(type == 0 ? "invite_newTitle" : "invite_updateTitle").ToString(), text);
        }

        public void ShowInvitation(string title, string text)
        {
            inviteTitle.Text = title;
            inviteText.Text = text;
            // Clears numbers typed for an earlier invitation.
            phoneNumbers.Text = string.Empty;
            // Only Text, not TextOnly, shows the panel for sending SMS.
            smsPanel.Visibility = InvitationType == InvitationType.Text ? Visibility.Visible : Visibility.Collapsed;
            invitePanel.Visibility = Visibility.Visible;
        }

        private void copyInviteBtn_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(inviteText.Text);
        }

        private void sendSmsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Numbers may be separated by ASCII or full-width commas, semicolons or spaces, and
            // empty pieces are dropped, so "111，222; 333" gives three numbers.
            var numbers = phoneNumbers.Text.Split(new[] { ',', '，', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Uses the status saved when the invite button was clicked.
            var sent = App.ConferenceService.SendMSM(InviteMeetingNumber, InviteLanguage, inviteConfStatus, numbers);
            ShowMessageBox(FindResource(sent ? "invite_smsSent" : "common_failed").ToString(), "");
        }

        private void closeInviteBtn_Click(object sender, RoutedEventArgs e)
        {
            invitePanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opens a new Outlook meeting request holding the meeting's time and e-mail text.
        /// </summary>
        void OpenMailAppointment()
        {
            string meetingUrl;
            var body = App.ConferenceService.EmailInfo(InviteMeetingNumber, InviteLanguage, out meetingUrl);
            try
            {
                // Passing true makes a missing Outlook registration throw, and the catch below
                // turns that into a notice.
                var outlookType = Type.GetTypeFromProgID("Outlook.Application", true);
                var outlook = Activator.CreateInstance(outlookType);
                // 1 is olAppointmentItem.
                var item = (_AppointmentItem)outlookType.InvokeMember("CreateItem", BindingFlags.InvokeMethod, null, outlook, new object[] { 1 });
                // olMeeting makes the item a meeting request that can have attendees, not a plain
                // appointment.
                item.MeetingStatus = OlMeetingStatus.olMeeting;
                item.Subject = InviteMeetingName;
                item.Body = body;
                item.Start = InviteMeetingStartTime;
                item.End = InviteMeetingStartTime.AddMinutes(InviteMeetingDuration);
                // Display(false) opens the item without blocking this window.
                item.Display(false);
            }
            catch (System.Exception)
            {
                // The booking's message is already showing; the notice goes below it.
                ShowMessageBox(messageText.Text + Environment.NewLine + FindResource("invite_noOutlook"), messageTitle.Text);
            }
        }

        #endregion

        #region Recommended times

        public void SetRecommendedTimeItem(List<RecommendedTimeItem> items)
        {
            // These are the free times offered after a booking clashed. The panel stays open until
            // OK is clicked with a time selected, or Cancel is clicked.
            recommendedList.ItemsSource = items;
            recommendPanel.Visibility = Visibility.Visible;
        }

        private void recommendOkBtn_Click(object sender, RoutedEventArgs e)
        {
            var item = recommendedList.SelectedItem as RecommendedTimeItem;
            // Clicking OK with no time selected does nothing and leaves the panel open.
            if (item == null)
                return;
            recommendPanel.Visibility = Visibility.Collapsed;
            // Hands the chosen slot back to the booking form.
            appointmentControl.SetRecommendedTime(item.StartTime, item.Duration);
        }

        private void recommendCancelBtn_Click(object sender, RoutedEventArgs e)
        {
            recommendPanel.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region ICallbackNotificator

        public void CalloutUserStatusChanged(int phoneStatus, int failedReason)
        {
            // The resource string is a format that shows the two raw codes as {0} and {1}.
            ShowMessageBox(string.Format(FindResource("callout_userStatus").ToString(), phoneStatus, failedReason), "");
        }

        public void CalloutStatusNotifyCallback(int callOutStatus)
        {
            ShowMessageBox(string.Format(FindResource("callout_status").ToString(), callOutStatus), "");
        }

        public void ParseH323Callback(int parsingResult)
        {
            // Shows the raw parsing result through the resource format, as the other callbacks do.
            ShowMessageBox(string.Format(FindResource("h323_paringResult").ToString(), parsingResult), "");
        }

        #endregion
    }
}
