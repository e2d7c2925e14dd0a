/*
 * Fills the form from remembered credentials and meeting history when the window loads, then runs
 * one of two flows from the buttons. Login hashes the typed password, or passes an empty one so
 * the stored hash is reused, and runs LoginService.Login on a worker thread behind a loading
 * window. Joining checks the meeting number on a worker thread, then calls JoinConference with the
 * meeting's password and PrepareStartMeeting. The flag useStoredPassword links Window_Loaded, the
 * password box, the remember-me box and the login click: it is true only while the untouched
 * placeholder stands for the stored password.
 */
using ObleLin.Models.Request;
using ObleLin.Models.Response;
using System.Threading.Tasks;
using System.Windows;

namespace ObleLin
{
    /// <summary>
    /// Logs in with an account, or joins a meeting by its number and a name without one. Its
    /// dialog result is true once logged in.
    /// </summary>
    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Stands in the password box for the stored password, which is only held as a hash.
        /// </summary>
        const string StoredPasswordPlaceholder = "********";

        /// <summary>
        /// One loading window serves both buttons, placed from this window's Top and Left each time
        /// it is shown.
        /// </summary>
        readonly LoginLoadingWindow loading = new LoginLoadingWindow();
        bool useStoredPassword;

        public LoginWindow()
        {
            BizDebugger.Instance.Debug("Start init LoginWindow");
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string userName, password, joinName;
            App.LoginService.GetRememberedUserNameAndPWD(out userName, out password);
            // With no remembered name, the last name that logged in successfully is offered
            // instead.
            txtUserName.Text = string.IsNullOrEmpty(userName) ? App.LoginService.GetLastSuccessStoredUserName() : userName;
            if (!string.IsNullOrEmpty(password))
            {
                // Setting Password raises PasswordChanged, which clears useStoredPassword, so the
                // flag must be set after this line, not before.
                txtPassword.Password = StoredPasswordPlaceholder;
                useStoredPassword = true;
                cbxRememberMe.IsChecked = true;
            }
            cbxAutoLogin.IsChecked = App.LoginService.GetAutoLoginStatus();
            App.LoginService.GetRememberedJoinMeetingName(out joinName);
            txtJoinName.Text = joinName;
            // Past meeting numbers fill the drop-down, and the text shows the last number used
            // successfully.
            cbxMeetingNumber.ItemsSource = App.ConferenceService.GetHistoryConferenceIDs(null);
            cbxMeetingNumber.Text = App.ConferenceService.GetLastSuccessStoredConferenceID();
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Any edit, including Clear, means the box no longer holds the placeholder, so
            // whatever it now holds must be hashed.
            useStoredPassword = false;
        }

        /// <summary>
        /// The stored password is used only while remembering is on.
        /// </summary>
        private void cbxRememberMe_Unchecked(object sender, RoutedEventArgs e)
        {
            // Only the placeholder is removed; a password the user typed stays.
            if (useStoredPassword)
                txtPassword.Clear();
        }

        void ShowTip(string key)
        {
            // key names a resource string; the title always comes from the common_tip resource.
            MessageBox.Show(FindResource(key).ToString(), FindResource("common_tip").ToString());
        }

        private async void loginBtn_Click(object sender, RoutedEventArgs e)
        {
            var userName = txtUserName.Text.Trim();
            // The placeholder's eight characters pass this check, so a stored password counts as
            // entered.
            if (userName.Length == 0 || txtPassword.Password.Length == 0)
            {
                ShowTip("login_empty");
                return;
            }
            // Empty makes Login take the stored password.
            var password = useStoredPassword ? string.Empty : BaseTokenDataModel.MD5Hash(txtPassword.Password);
            // The check boxes are read here on the UI thread, because the worker thread below must
            // not touch controls.
            var rememberMe = cbxRememberMe.IsChecked == true;
            var autoLogin = cbxAutoLogin.IsChecked == true;
            string status;
            // Initialised because the compiler can't prove the lambda assigns it before it is read
            // at the end.
            bool showWrongEnterAlert = false;
            loading.ShowLoading(Top, Left);
            try
            {
                // Login runs on a thread-pool thread so the window stays responsive, and its out
                // values land in the locals above.
                if (await Task.Run(() => App.LoginService.Login(out status, out showWrongEnterAlert, userName, password, rememberMe, autoLogin)))
                {
                    // Setting DialogResult closes the dialog; the finally block still hides the
                    // loading window.
                    DialogResult = true;
                    return;
                }
            }
            finally
            {
                loading.HideLoading();
            }
            // Reached only when Login returned false; showWrongEnterAlert picks the message for
            // repeated wrong entries.
            ShowTip(showWrongEnterAlert ? "login_wrongThreeTimes" : "login_failed");
        }

        /// <summary>
        /// Checks the number as the meeting's virtual user, then joins with the meeting's
        /// password.
        /// </summary>
        private async void joinBtn_Click(object sender, RoutedEventArgs e)
        {
            var meetingNumber = cbxMeetingNumber.Text.Trim();
            var joinName = txtJoinName.Text.Trim();
            if (meetingNumber.Length == 0 || joinName.Length == 0)
            {
                ShowTip("join_empty");
                return;
            }
            MeetingWithoutLoginModel meeting;
            loading.ShowLoading(Top, Left);
            try
            {
                meeting = await Task.Run(() =>
                {
                    LoginDataModel loginData;
                    // A number that isn't a meeting throws out of the task, so the await rethrows
                    // it, the finally block hides the loading window and the join steps below
                    // don't run.
                    if (!App.LoginService.LoginByMeetingNumber(meetingNumber, out loginData))
                        throw new DravaVoUIBizException("MeetingNumberNotExists");
                    // The returned model supplies the password used for joining.
                    return App.ConferenceService.GetConfByMeetingNumberWithoutLogin(meetingNumber);
                });
            }
            finally
            {
                loading.HideLoading();
            }
            // Runs back on the UI thread after the await.
            App.ConferenceService.JoinConference(meetingNumber, joinName, true, true, null, meeting.Password);
            App.PrepareStartMeeting(meetingNumber);
        }
    }
}
