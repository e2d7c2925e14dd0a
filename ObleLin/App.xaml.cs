using NLog;
using ObleLin.Models.Response;
using ObleLin.Properties;
using ObleLin.Service;
using ObleLin.ServiceLogic;
using ObleLin.ViewModels;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ObleLin
{
    /// <summary>
    /// The start: sets up the services and the meeting SDK, logs in (automatically with the stored
    /// account, else through the login window), then opens the main window. Holds the session
    /// that the screens read.
    /// </summary>
    public partial class App : Application
    {
        static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #region Session

        public static AccountType AccountType { get; set; }
        public static string UserName { get; set; }
        /// <summary>
        /// MD5 hash of the password typed at login; the request tokens are built from it.
        /// </summary>
        public static string Password { get; set; }
        public static string UserID { get; set; }
        public static string TokenID { get; set; }
        public static string NickName { get; set; }
        public static string HeadPictureUrl { get; set; }
        public static string PrivateRoomID { get; set; }
        public static string PrivateMeetingNumber { get; set; }
        public static ExclusiveConfigDataModel PrivateMeeting { get; set; }
        public static MeetingRoom PrivateMeetingRoom { get; set; }
        public static bool IsSupportCreateNewUser { get; set; }
        public static bool InMeetingProcess { get; set; }
        public static Button QuickStartBtn { get; set; }
        public static MainWindow TheVCMainWindow { get; set; }

        public static LoginService LoginService { get; private set; }
        public static ConferenceService ConferenceService { get; private set; }
        public static RecordService RecordService { get; private set; }
        public static AccountService AccountService { get; private set; }

        #endregion

        protected override async void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            LoginService = new LoginService();
            ConferenceService = new ConferenceService();
            RecordService = new RecordService();
            AccountService = new AccountService();
            try
            {
                InitializeMeetingSdk();
            }
            catch (DravaVoException error)
            {
                ShowError(error);
            }

            if (!await AutoLogin() && new LoginWindow().ShowDialog() != true)
            {
                Shutdown();
                return;
            }
            if (AccountType == AccountType.Exclusive && !string.IsNullOrEmpty(PrivateRoomID))
            {
                var room = ConferenceService.GetRoomDetails(PrivateRoomID);
                if (room != null)
                    PrivateMeetingRoom = new MeetingRoom { ID = room.RoomId, Name = room.RoomName, SeatNumber = room.RoomParties };
            }
            MainWindow = new MainWindow();
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Meeting.SharedInstance.ReleaseSDK();
            base.OnExit(e);
        }

        /// <summary>
        /// Registers every callback the SDK raises, then initialises it and has it record into
        /// BizVCInitTask.AppPath's RecordFiles.
        /// </summary>
        void InitializeMeetingSdk()
        {
            NewLibsHelper.SetOnInviteBtnClickedFunc(OnInviteButtonClicked);
            NewLibsHelper.SetParingH323ResultFunc(result => Notify(n => n.ParseH323Callback(result)));
            NewLibsHelper.SetCalloutStatusNotifyFunc(status => Notify(n => n.CalloutStatusNotifyCallback(status)));
            NewLibsHelper.SetInviteCallOutUserStatus((status, reason) => Notify(n => n.CalloutUserStatusChanged(status, reason)));
            Meeting.SharedInstance.Initialize(Settings.Default.Culture, OnMeetingEnd,
                authResult => { if (authResult == (int)ZOOM_SDK_DOTNET_WRAP.AuthResult.AUTHRET_SUCCESS) Meeting.SharedInstance.SetAuthSdkSuccess(); }, OnRecordingDone);
            Meeting.SharedInstance.SetFixedRecordingPath();
        }

        /// <summary>
        /// With auto-login on and an account stored, logs in with it while the login loading
        /// window shows.
        /// </summary>
        static async Task<bool> AutoLogin()
        {
            string userName, password;
            LoginService.GetRememberedUserNameAndPWD(out userName, out password);
            if (!LoginService.GetAutoLoginStatus() || string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                return false;
            var loading = new LoginLoadingWindow();
            loading.ShowLoading((SystemParameters.WorkArea.Height - loading.Height) / 2, (SystemParameters.WorkArea.Width - loading.Width) / 2);
            try
            {
                string status;
                bool showWrongEnterAlert;
                return await Task.Run(() => LoginService.Login(out status, out showWrongEnterAlert, userName, password, true, true));
            }
            catch (DravaVoException error)
            {
                ShowError(error);
                return false;
            }
            finally
            {
                loading.Close();
            }
        }

        #region SDK callbacks

        static void OnUIThread(Action action)
        {
            Current.Dispatcher.BeginInvoke(action);
        }

        static void Notify(Action<ICallbackNotificator> notify)
        {
            OnUIThread(() =>
            {
                if (TheVCMainWindow != null)
                    notify(TheVCMainWindow);
            });
        }

        static void OnMeetingEnd(bool isNormalEnd)
        {
            OnUIThread(ReleaseMeeting);
        }

        static void OnRecordingDone(bool success, int result, string path)
        {
            OnUIThread(() =>
            {
                if (TheVCMainWindow != null)
                    TheVCMainWindow.ShowMessageBox(string.Format(Current.FindResource(success ? "record_done" : "record_failed").ToString(), path), "");
            });
        }

        /// <summary>
        /// The invite button of the meeting window shows the SDK's invitation of the meeting.
        /// </summary>
        static void OnInviteButtonClicked()
        {
            OnUIThread(() =>
            {
                var title = ConferenceService.GetInviteEmailTitle();
                var text = ConferenceService.GetInviteEmailTeamplate();
                if (TheVCMainWindow == null)
                {
                    MessageBox.Show(text, title);
                    return;
                }
                TheVCMainWindow.InvitationType = InvitationType.CopyOnly;
                TheVCMainWindow.ShowInvitation(title, text);
            });
        }

        #endregion

        public static void RefreshHeadPicture(string headPictureUrl)
        {
            HeadPictureUrl = headPictureUrl;
            if (TheVCMainWindow != null)
                TheVCMainWindow.Dispatcher.Invoke(() => TheVCMainWindow.RefreshHeadPicture(headPictureUrl));
        }

        /// <summary>
        /// The time rounded up to the next quarter hour, where a new meeting starts by default:
        /// 9:05 gives 9:15, 9:15 stays.
        /// </summary>
        public static DateTime GetMeetingBaseDate(DateTime time)
        {
            var quarter = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute / 15 * 15, 0, time.Kind);
            return quarter < time ? quarter.AddMinutes(15) : quarter;
        }

        /// <summary>
        /// A meeting is starting: the quick start waits until it ends, and its number goes into
        /// the history.
        /// </summary>
        public static void PrepareStartMeeting(string meetingNumber)
        {
            InMeetingProcess = true;
            if (QuickStartBtn != null)
                QuickStartBtn.IsEnabled = false;
            ConferenceService.SaveHistoryMeetingID(meetingNumber);
        }

        /// <summary>
        /// The meeting ended or did not start.
        /// </summary>
        public static void ReleaseMeeting()
        {
            InMeetingProcess = false;
            if (QuickStartBtn != null)
                QuickStartBtn.IsEnabled = true;
        }

        void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            var error = e.Exception as DravaVoException ?? e.Exception.InnerException as DravaVoException;
            if (error == null)
                return;
            logger.Error(e.Exception);
            ShowError(error);
            e.Handled = true;
        }

        /// <summary>
        /// A DravaVoUIBizException's or DravaVoSerivceBizException's message is the key of its
        /// text; the other exceptions' texts are keyed by their type and take the message as {0}.
        /// </summary>
        public static void ShowError(DravaVoException error)
        {
            var key = error is DravaVoUIBizException || error is DravaVoSerivceBizException ? error.Message : error.GetType().Name;
            var text = Current.TryFindResource(key) as string;
            MessageBox.Show(text == null ? error.Message : string.Format(text, error.Message), Current.TryFindResource("common_tip") as string);
        }
    }
}
