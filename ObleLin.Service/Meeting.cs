/*
 * Wraps the native meeting SDK, reached through NewLibsHelper, behind one shared instance.
 * Initialize stores the language and callbacks and runs Init, which starts the SDK, registers the
 * callbacks and authenticates with the key and secret from Config. The object counts as
 * initialized only when both steps return 0. The meeting, invite and H323 calls go through
 * MakeSureSDKInitialized, which retries Init with the stored language and callbacks until it
 * succeeds. ReleaseSDK clears that state, so the next such call sets the SDK up again from
 * scratch.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;

namespace ObleLin.Service
{
    /// <summary>
    /// Wrapper over the native meeting SDK. Most calls first make sure the SDK is set up and throw
    /// DravaVoSDKException carrying the native code when it cannot be.
    /// </summary>
    public class Meeting : IDisposable
    {
        /// <summary>
        /// Static, so every instance shares the key pair read during the most recent Init.
        /// </summary>
        protected static SDKKey AppKey;

        static protected Logger logger = LogManager.GetCurrentClassLogger();

        #region Singleton mode
        static Meeting _instance = new Meeting();
        string _language;
        /// <summary>
        /// True only after Init returned 0 or SetAuthSdkSuccess was called; MakeSureSDKInitialized
        /// reads it before each guarded SDK call.
        /// </summary>
        bool _bInitialized = false;
        /// <summary>
        /// Callbacks are kept here so that a retried Init can register them with the SDK again.
        /// </summary>
        NewLibsHelper.CallbackDelegateOnMeetingStatusEnd _meetingEndFunc = null;
        NewLibsHelper.CallbackDelegateAuthenticationReturn _authReturn = null;
        NewLibsHelper.CallbackDelegateOnRecording2MP4Done _onRecordDone = null;
        public Meeting() { }
        static public Meeting SharedInstance
        {
            get { return _instance; }
        }
        #endregion Singleton mode

        #region Initialize
        public bool Initialized { get { return _bInitialized; } }
        /// <summary>
        /// Marks the SDK as ready without calling it, so later calls skip Init.
        /// </summary>
        public void SetAuthSdkSuccess() { _bInitialized = true; }
        /// <summary>
        /// A null argument keeps the stored callback, and the stored one, if any, is registered
        /// with the SDK at once.
        /// </summary>
        public void SetAuthReturnCallback(NewLibsHelper.CallbackDelegateAuthenticationReturn authReturn)
        {
            if (authReturn != null)
                _authReturn = authReturn;
            if (_authReturn != null)
                NewLibsHelper.SetAuthenticationReturn(_authReturn);
        }

        /// <summary>
        /// Null callbacks leave earlier ones in place, so a second Initialize can change the
        /// language without dropping them.
        /// </summary>
        public void Initialize(string language,  NewLibsHelper.CallbackDelegateOnMeetingStatusEnd meetingEndFunc, NewLibsHelper.CallbackDelegateAuthenticationReturn authReturn = null, NewLibsHelper.CallbackDelegateOnRecording2MP4Done recordDone = null)
        {
            _language = language;
            if (meetingEndFunc != null)
                _meetingEndFunc = meetingEndFunc;
            if (authReturn != null)
                _authReturn = authReturn;
            if (recordDone != null)
                _onRecordDone = recordDone;
            _bInitialized = Init(_language) == 0;
        }

        int Init(string language)
        {
            var config = Config.GetInstance();
            AppKey = config.SDKKey;
            var nLanguageID = 0;
            // The match is exact and case-sensitive: "zh-cn", "zh-tw" and "en-us" select their
            // language, while anything else, such as "ZH-CN" or an empty string, passes 0.
            switch (language)
            {
                case "zh-cn":
                    nLanguageID = (int)NewLibsHelper.LANGUAGE_ID.LANGUAGE_ID_CHINESE;
                    break;
                case "zh-tw":
                    nLanguageID = (int)NewLibsHelper.LANGUAGE_ID.LANGUAGE_ID_TW;
                    break;
                case "en-us":
                    nLanguageID = (int)NewLibsHelper.LANGUAGE_ID.LANGUAGE_ID_ENGLISHI;
                    break;
                default:
                    nLanguageID = 0;
                    break;
            }
                 
            var strCompanyName = "华万Video";
            // Only English gets the English company name; every other language ID uses the Chinese
            // one.
            if (nLanguageID == (int)NewLibsHelper.LANGUAGE_ID.LANGUAGE_ID_ENGLISHI)
                strCompanyName = "DRAVAVO Video";
            var ret = NewLibsHelper.InitilizeSDK(strCompanyName, config.SupportUrl, nLanguageID);
            // If SDK setup fails, nothing is registered or authenticated, and the code is returned
            // so the caller leaves the object uninitialized.
            if (ret != 0)
            {
                logger.Error("Failed to init SDK:" + ret.ToString());
                return ret;
            }

            // The authentication callback is registered before AuthSdk so that it is in place when
            // the result comes back.
            if (_authReturn != null)
                NewLibsHelper.SetAuthenticationReturn(_authReturn);

            ret = NewLibsHelper.AuthSdk(AppKey.kSDKKey, AppKey.kSDKSecret);
            // An authentication failure is only logged here, but its nonzero code is returned, so
            // the object stays uninitialized even though the callbacks below are still registered.
            if (ret != 0)
            {
                logger.Error("Failed to auth SDK：" + ret.ToString());
            }

            // Passed even when no end callback was stored, unlike the recording callback, which is
            // set only when present.
            NewLibsHelper.SetMeetingStatusEndFunc(_meetingEndFunc);
            if(_onRecordDone != null)
            {
                NewLibsHelper.SetOnRecording2MP4Done(_onRecordDone);
            }
            return ret;
        }

        void MakeSureSDKInitialized()
        {
            var nResult = 0;
            if (!_bInitialized)
            {
                nResult = Init(_language);
                _bInitialized = nResult == 0;
            }
            if (!_bInitialized)
                throw new DravaVoSDKException(nResult.ToString());
            // This runs on every guarded call, so the invite button is switched on again each
            // time; EnableInviteButtonOnMeetingUI applies its own value after this.
            NewLibsHelper.EnableInviteButtonOnMeetingUI(true);
        }

        #endregion Initialize

        #region meeting
        public void StartMeeting(string userId,string username,string token, string meetingNo,string cuid)
        {
            MakeSureSDKInitialized();
            var nResult = NewLibsHelper.StartMeeting(userId,username,token, meetingNo,cuid);
            if (nResult != 0)
            {
                logger.Error("启动会议失败：" + nResult.ToString());
                throw new DravaVoSDKException(nResult.ToString());
            }
        }

        public void JoinMeeting(string userName, string meetingNo, string uid, string token, string password = null, NewLibsHelper.CallbackDelegateOnMeetingStatusEnd callback = null)
        {
            MakeSureSDKInitialized();

            // A callback passed here goes to the SDK but is not stored, so a later retried Init
            // registers the stored end callback again.
            if (callback != null)
                NewLibsHelper.SetMeetingStatusEndFunc(callback);
             
            int ret = NewLibsHelper.JoinMeeting(userName, meetingNo, uid, token, password);

            if (ret != 0)
            {
                logger.Error("加入会议失败：" + ret.ToString());
                throw new DravaVoSDKException(ret.ToString());
            }
        }

        public void SetFixedRecordingPath()
        {
            MakeSureSDKInitialized();
            // For example, %APPDATA%\ObleLin\RecordFiles. The folder is created if missing, and a
            // rejection by the SDK is only logged.
            var basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ObleLin", "RecordFiles");
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }
            if(!NewLibsHelper.SetRecordingPath(basePath))
            {
                logger.Error("设置录制视频路径失败");
            }
        }

        public void ShowSettingDlg(IntPtr hParent, int top, int left, bool bShow)
        {
            MakeSureSDKInitialized();
            int ret = NewLibsHelper.ShowSettingDlg(hParent, top, left, bShow);
            if (ret != 0)
            {
                logger.Error("显示设置界面失败");
                throw new DravaVoSDKException(ret.ToString());
            }
        }
        #endregion meeting

        #region meetingUI
        public void SendMeetingParingCode(ulong meetingNum, string paringCode)
        {
            MakeSureSDKInitialized();
            int ret = NewLibsHelper.SendMeetingParingCode(meetingNum, paringCode);
            if (ret != 0)
            {
                logger.Error("发送配对码失败：" + ret.ToString());
                throw new DravaVoSDKException(ret.ToString());
            }
        }

        public string GetInviteEmailTeamplate()
        {
            MakeSureSDKInitialized();
            return NewLibsHelper.GetInviteEmailTeamplate();
        }

        public string GetInviteEmailTitle()
        {
            MakeSureSDKInitialized();
            return NewLibsHelper.GetInviteEmailTitle();
        }

        #endregion meetingUI

        #region invite
        //*************邀请外呼人到会议**************
        //name:外呼人姓名
        //countryCode:国际区号，+86格式, 比如+86
        //phoneNumber:外呼人号码
        public void InviteCallOutUser(string countryCode, string phoneNumber, string name)
        {
            MakeSureSDKInitialized();
            // Any pending call-out is cancelled first and that result is ignored; unlike the other
            // invite calls, a failed invite is only logged, not thrown.
            NewLibsHelper.CancelCallOut();
            int ret = NewLibsHelper.InviteCallOutUser(countryCode, phoneNumber, name);
            if (ret != 0)
            {
                logger.Error("InviteCallOutUser失败：" + ret.ToString());
            }
        }

        //*************取消外呼******************
        public void CancelCallOut()
        {
            MakeSureSDKInitialized();
            int ret = NewLibsHelper.CancelCallOut();

            if (ret != 0)
            {
                logger.Error("CancelCallOut失败：" + ret.ToString());
                throw new DravaVoSDKException(ret.ToString());
            }
        }

        //*************获取入会短信**************
        //countryCode:国际区号，+86格式, 比如+86
        //phoneNumber:外呼人号码
        public void CallMe(string countryCode, string phoneNumber)
        {
            MakeSureSDKInitialized();
            int ret = NewLibsHelper.CallMe(countryCode, phoneNumber);
            if (ret != 0)
            {
                logger.Error("CallMe失败：" + ret.ToString());
                throw new DravaVoSDKException(ret.ToString());
            }
        }
        #endregion invite

        #region H323
        public void Hangup()
        {
            MakeSureSDKInitialized();
            int ret = NewLibsHelper.Hangup();

            if (ret != 0)
            {
                logger.Error("Hangup失败：" + ret.ToString());
                throw new DravaVoSDKException(ret.ToString());
            }
        }

        //*************发起H323呼叫到会***********
        //name:H323名字
        //ip: 外呼IP地址 ，如果type是 yj,这个值赋值1
        //e164num: 外呼号码
        //type:外呼类型 H323：YJ
        public void CallOutH323(string name, string ip, string e164num, int type)
        {
            MakeSureSDKInitialized();
            int ret = NewLibsHelper.CallOutH323(name, ip, e164num, type);
            if (ret != 0)
            {
                logger.Error("CallOutH323失败：" + ret.ToString());
                throw new DravaVoSDKException(ret.ToString());
            }
        }

        //*************取消H323外呼***********
        public void CancelCallOutH323()
        {
            MakeSureSDKInitialized();
            int ret = NewLibsHelper.CancelCallOutH323();
            if (ret != 0)
            {
                logger.Error("CancelCallOutH323失败：" + ret.ToString());
                throw new DravaVoSDKException(ret.ToString());
            }
        }

        //*************获取外呼地址***************
        //返回外呼地址
        public List<string> GetH323Address()
        {
            MakeSureSDKInitialized();
            var infos = NewLibsHelper.GetH323Address();

            List<string> addresses = new List<string>();
            // Null and empty entries from the SDK are dropped, so the list may be shorter than
            // what the SDK returned, or empty.
            foreach(var info in infos)
            {
                if(!String.IsNullOrEmpty(info))
                {
                    addresses.Add(info);
                }
            }
            return addresses;
        }

        //**************获取外呼密码*************
        //返回外呼密码
        public string GetH323Password()
        {
            MakeSureSDKInitialized();
            return NewLibsHelper.GetH323Password();
        }
        #endregion

        #region button
        /// <summary>
        /// 会议中邀请按钮是否显示
        /// </summary>
        /// <param name="enable"></param>
        public void EnableInviteButtonOnMeetingUI(bool enable)
        {
            MakeSureSDKInitialized();
            NewLibsHelper.EnableInviteButtonOnMeetingUI(enable);
        }
        #endregion

        public void Dispose()
        {
            try
            {
                // Releases the SDK but leaves the initialized flag set, so later calls do not run
                // Init again; a failure is logged and not rethrown.
                NewLibsHelper.ReleaseSdk();
            }
            catch
            {
                logger.Error("释放sdk资源失败");
            }
        }

        /// <summary>
        /// 仅仅在点击退出程序时候使用，需要先停止会议才能退出程序
        /// </summary>
        public void ReleaseSDK() {
			try {
                // The flag and language are cleared before the release, so the next guarded call
                // runs Init again; with the empty language it passes language ID 0 unless
                // Initialize is called first.
                _bInitialized = false;
                _language = string.Empty;
				NewLibsHelper.ReleaseSdk();
			} catch {
				logger.Error ("释放sdk资源失败");
			}
		}
    }
}
