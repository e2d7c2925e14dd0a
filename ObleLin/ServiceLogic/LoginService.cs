/*
 * Handles login and the locally remembered state. Credentials, the auto-login flag, the last user
 * name and the join-meeting name are kept in application Settings, and each change is saved at
 * once. The password is stored encrypted per Windows user. Login posts to appapi/login and on
 * success hands off to SetUpUserInfo, which copies the session into static App fields. A failed
 * login clears the stored credentials and auto-login. A separate extension maps a result status to
 * success and hides the main window on status "102".
 */
using System.IO;
using ObleLin.Models.Request;
using ObleLin.Models.Response;
using ObleLin.Service;
using ObleLin.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using NLog;
using ObleLin.Properties;

namespace ObleLin.ServiceLogic
{
    public class LoginService : BaseService
    {
        public LoginService()
        {
            Bootstrap.Initialize();

        }

        /// <summary>
        /// Maps a null setting to "", so callers always get a non-null string.
        /// </summary>
        public string GetLastSuccessStoredUserName()
        {
            return (string.IsNullOrEmpty(Properties.Settings.Default.LastSuccessStoredUserName) ? "" : Properties.Settings.Default.LastSuccessStoredUserName);

        }

        public bool GetAutoLoginStatus()
        {
            return Properties.Settings.Default.AutoLogin;
        }

        /// <summary>
        /// The stored password is decrypted. A value that fails Base64 or decryption is returned as
        /// stored.
        /// </summary>
        public void GetRememberedUserNameAndPWD(out string userName, out string password)
        {
            password = UnprotectPassword(Properties.Settings.Default.StoredPwd);
            userName = Properties.Settings.Default.StoredUserName;
        }

		public void GetRememberedJoinMeetingName(out string joinMeetingName)
		{
			joinMeetingName = Properties.Settings.Default.JoinMeetingName;
		}

		/// <summary>
		/// Only a non-empty joinName is saved, so an empty one keeps the earlier name.
		/// </summary>
		public void JoinMeeting( string meetingID, string joinName)
		{
			if (!string.IsNullOrEmpty(joinName))
			{
				this.RememberJoinName(joinName);
			}
		}

		/// <summary>
		/// Auto-login also stores credentials, because either flag leads to RememberMe. Last, the
		/// wrong-entry timestamp is reset to default(DateTime).
		/// </summary>
		internal void SetUpUserInfo(LoginDataModel data, string userName = "",
            string password = "",
            string loginName = "",
            bool rememberMe = false, bool autoLogin = false
            )
        {
            Properties.Settings.Default.AutoLogin = autoLogin;
            if (!string.IsNullOrEmpty(loginName)) Properties.Settings.Default.LastSuccessStoredUserName = loginName;
            Properties.Settings.Default.Save();

            if (rememberMe | autoLogin)
            {
                RememberMe(userName, password);
            }
            else
            {
                CancelRememberMe();
            }

            App.PrivateRoomID = data.PersonalRoom;
            App.PrivateMeetingNumber = data.PmiId;
            App.UserName = data.LoginName;
            App.UserID = data.UserId;
            App.TokenID = data.Token;

            App.NickName = data.NickName;
            App.HeadPictureUrl = data.ImgFile;
            string headPictureUrl = DravaVoUtil.GetRealHeadUrl(data.ImgFile);
            App.RefreshHeadPicture(headPictureUrl);
            App.AccountType = data.IsShareUser ? AccountType.Shared : AccountType.Exclusive;

            App.Password = password;
            ObleLin.Properties.Settings.Default.TheThridTimeWrongEnterAccountDateTime = new DateTime();
            ObleLin.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Throws DravaVoSerivceBizException("AccountExpired") for status "301". Success is decided
        /// by Message == "success", not by status. resultStatus carries the raw status.
        /// </summary>
        public bool Login(out string resultStatus,out bool showWrongEnterAlert, string userName, string password, bool rememberMe = false, bool autoLogin = false)
        {
            showWrongEnterAlert = false;
            using (var loginService = new BaseService<ResultWithData<LoginDataModel>>("appapi/login"))
            {
                var model = new LoginModel()
                {
                    LoginName = userName
                };
                // When a flag is set and both stored values exist, stored values fill any empty
                // argument. A non-empty argument still wins. For example, an empty userName with
                // stored user "a" logs in as "a".
                if (rememberMe | autoLogin)
                {
                    if (!string.IsNullOrEmpty(Settings.Default.StoredUserName) && !string.IsNullOrEmpty(Settings.Default.StoredPwd))
                    {
                        model.LoginName = Settings.Default.StoredUserName;
                        model.LoginPass = UnprotectPassword(Settings.Default.StoredPwd);
                        if (!string.IsNullOrEmpty(userName) && model.LoginName != userName)
                        {
                            model.LoginName = userName;
                        }
                        if (!string.IsNullOrEmpty(password) && model.LoginPass != password)
                        {
                            model.LoginPass = password;
                        }
                        userName = model.LoginName;
                        password = model.LoginPass;
                    }
                }
                // password has been updated from the branch above when that branch ran, so this
                // keeps the merged value. Otherwise it is the caller's argument.
                model.LoginPass = password;

                var response = loginService.NewPostData(model);
                if (response.Status.Equals("301"))//账号过期直接抛出异常
                {
                    throw new DravaVoSerivceBizException("AccountExpired");
                }
                if (response.Data != null)
                    App.IsSupportCreateNewUser =
                        response.Data.IsSupportCreateNewUser; //  这个取到的结果也不用存储，全局配置即可
                resultStatus = response.Status;
                var returnValue = response != null && response.Message == "success";
                if (returnValue)
                {
                    SetUpUserInfo(response.Data, userName, password, model.LoginName, rememberMe, autoLogin);
                }
                else
                {
					var m = new AccountManager();
                    // When AddAccount returns false, the caller is asked to show the wrong-entry
                    // alert.
                    if (!m.AddAccount(userName))
                    {
						//错误提示
						showWrongEnterAlert = true;
                    }
                    CancelRememberMe();
                    Properties.Settings.Default.AutoLogin = false;
                    Properties.Settings.Default.Save();
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Success here means Status "100". loginData stays null on any other result.
        /// </summary>
        public bool LoginByMeetingNumber(string meetingNumber, out LoginDataModel loginData)
        {
            using (var loginService = new BaseService<ResultWithData<LoginDataModel>>("appapi/authlogin"))
            {
                var model = new AuthLoginModel()
                {
                    MeetingNumber = meetingNumber
                };

                var response = loginService.NewPostData(model);
                var returnValue = response != null && response.Status.Equals("100");
                loginData = null;
                if (returnValue) loginData = response.Data;
                return returnValue;
            }
        }

        void RememberMe(string userName, string passwordAsHash)
        {
            Properties.Settings.Default.StoredPwd = ProtectPassword(passwordAsHash);
            Properties.Settings.Default.StoredUserName = userName;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The UTF-8 bytes are encrypted with DPAPI in CurrentUser scope and Base64-encoded, so
        /// only the same Windows user can decrypt them. A null or empty password is stored as is.
        /// </summary>
        private static string ProtectPassword(string password)
        {
            if (string.IsNullOrEmpty(password)) return password;
            byte[] bytes = Encoding.UTF8.GetBytes(password);
            return Convert.ToBase64String(ProtectedData.Protect(bytes, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Both failure kinds return the input unchanged, so a value that was never encrypted still
        /// loads as plain text.
        /// </summary>
        private static string UnprotectPassword(string stored)
        {
            if (string.IsNullOrEmpty(stored)) return stored;
            try
            {
                byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(bytes);
            }
            catch (FormatException)
            {
                return stored;
            }
            catch (CryptographicException)
            {
                return stored;
            }
        }

		public void RememberJoinName(string joinName)
		{
			Properties.Settings.Default.JoinMeetingName = joinName;
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Blanks both values rather than removing them; readers treat empty as "nothing
		/// remembered".
		/// </summary>
		void CancelRememberMe()
        {
            Properties.Settings.Default.StoredPwd = "";
            Properties.Settings.Default.StoredUserName = "";
            Properties.Settings.Default.Save();
        }


        /// <summary>
        /// Text is drawn with a 16-pixel bold font at an offset of 30% of size; for size 100 the
        /// point is (30, 30). The returned MemoryStream holds PNG data with its position left at
        /// the end of what was written.
        /// </summary>
        Stream GenerateDefaultAvatar(string displayText, int size, Color frontColor, Color backgroundColor)
        {
            Font newFont = new Font("Microsoft YaHei",16, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            Bitmap bitMap = new Bitmap(size, size);
            Graphics newGraph = Graphics.FromImage(bitMap);

            System.Drawing.Point point = new System.Drawing.Point();
            point.X = (int)(size * 0.3);
            point.Y = point.X;

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            
            newGraph.DrawString(displayText, newFont,
            new SolidBrush(frontColor), point);
            newGraph.Flush();
            var stream = new System.IO.MemoryStream();
            bitMap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            return stream;
        }

		/// <summary>
		/// Returns false only for DravaVoProxyServerException. Any other exception propagates to
		/// the caller. The request uses an empty meeting number and "en" or "zh" based on the
		/// Culture setting.
		/// </summary>
		public bool TestProxySettings()
		{
			try
			{
				using (var loginService = new BaseService<ResultWithData<MeetingWithoutLoginModel>>(
					"appapi/getEmailInfoandAccountAbility"))
				{
					var model = new QueryConfWithoutLoginModel()
					{
						MeetingNumber = "",
						Language = Properties.Settings.Default.Culture.StartsWith("en") ? "en" : "zh"
					};
					loginService.NewPostData(model);

				}
			}
			catch (DravaVoProxyServerException)
			{
				return false;                             
			}
			return true;
		}
	}

	public static class SimpleResultExtension
    {
        /// <summary>
        /// A null result gives false. Status "102" queues hiding of the main window on the
        /// dispatcher without waiting. Only status "100" counts as success.
        /// </summary>
        public static bool HandleResult(this SimpleResult result)
        {
            if (result != null && result.Status.Equals("102"))
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Window mainWindow = Application.Current.MainWindow;
                    if (mainWindow is MainWindow ) (mainWindow as MainWindow).Hide();
                }));
            }
            return result != null && result.Status.Equals("100");
        }
    }
    
    
}
