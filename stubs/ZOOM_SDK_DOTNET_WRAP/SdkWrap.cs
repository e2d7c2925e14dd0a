// Stand-in for the managed wrapper of the outside meeting SDK (a video engine that is not rebuilt
// here). It declares only the members that ObleLin.Service.NewLibsHelper calls and answers them
// with SDKError codes: SDKAuth reports through the registered auth callback, Start and Join check
// their parameters and report the meeting status through the status callback, the rest succeed.
using System;
using System.Collections.Generic;

namespace ZOOM_SDK_DOTNET_WRAP
{
    public enum SDKError { SDKERR_SUCCESS = 0, SDKERR_INVALID_PARAMETER = 1 }
    public enum AuthResult { AUTHRET_SUCCESS = 0, AUTHRET_KEYORSECRETEMPTY = 1 }
    public enum MeetingStatus { MEETING_STATUS_CONNECTING, MEETING_STATUS_INMEETING, MEETING_STATUS_DISCONNECTING, MEETING_STATUS_ENDED, MEETING_STATUS_FAILED }
    public enum SDKUserType { SDK_UT_APIUSER, SDK_UT_WITHOUT_LOGIN }
    public enum ZoomUserType { ZoomUserType_APIUSER }
    public enum SDK_LANGUAGE_ID { }
    public enum H323DeviceType { }
    public enum H323ParingResult { }
    public enum H323CalloutStatus { }
    public enum PhoneStatus { }
    public enum PhoneFailedReason { }
    public enum LOGINSTATUS { }
    public interface IAccountInfo { }

    public delegate void AuthenticationReturnHandler(AuthResult ret);
    public delegate void LoginRetHandler(LOGINSTATUS ret, IAccountInfo pAccountInfo);
    public delegate void LogoutHandler();
    public delegate void Recording2MP4DoneHandler(bool bsuccess, int iResult, string szPath);
    public delegate void MeetingStatusChangedHandler(MeetingStatus status, int iResult);
    public unsafe delegate void InviteBtnClickedHandler(bool* handled);
    public delegate void ParingH323ResultHandler(H323ParingResult result, ulong meetingId);
    public delegate void CalloutStatusNotifyHandler(H323CalloutStatus status);
    public delegate void InviteCallOutUserStatusHandler(PhoneStatus status, PhoneFailedReason reason);

    public struct InitParam
    {
        public string web_domain;
        public SDK_LANGUAGE_ID language_id;
        public string brand_name;
    }

    public struct AuthParam
    {
        public string appKey;
        public string appSecret;
    }

    public struct StartParam4WithoutLogin
    {
        public ulong meetingNumber;
        public string userID;
        public string userToken;
        public string userZAK;
        public string userName;
        public ZoomUserType zoomuserType;
    }

    public struct StartParam
    {
        public SDKUserType userType;
        public StartParam4WithoutLogin withoutloginStart;
    }

    public struct JoinParam4APIUser
    {
        public ulong meetingNumber;
        public string userName;
        public string userID;
        public string userZAK;
        public string psw;
    }

    public struct JoinParam
    {
        public SDKUserType userType;
        public JoinParam4APIUser apiuserJoin;
    }

    public struct H323Device
    {
        public string name;
        public string ip;
        public string e164num;
        public H323DeviceType type;
    }

    public struct HWNDDotNet
    {
        public uint value;
    }

    public struct ShowSettingDlgParam
    {
        public HWNDDotNet hParent;
        public int top;
        public int left;
        public bool bShow;
    }

    public class CZoomSDKeDotNetWrap
    {
        public static CZoomSDKeDotNetWrap Instance { get; } = new CZoomSDKeDotNetWrap();

        AuthService auth = new AuthService();
        MeetingService meeting = new MeetingService();
        SettingService setting = new SettingService();

        public SDKError Initialize(InitParam initParam)
        {
            // Always succeeds and sets nothing up, whereas the real wrapper initializes the native
            // SDK with these parameters and can return an error.
            return SDKError.SDKERR_SUCCESS;
        }

        /// <summary>
        /// Drops the services with their registered callbacks; the next calls get fresh ones.
        /// </summary>
        public SDKError CleanUp()
        {
            auth = new AuthService();
            meeting = new MeetingService();
            setting = new SettingService();
            return SDKError.SDKERR_SUCCESS;
        }

        public AuthService GetAuthServiceWrap() { return auth; }
        public MeetingService GetMeetingServiceWrap() { return meeting; }
        public SettingService GetSettingServiceWrap() { return setting; }
    }

    public class AuthService
    {
        event AuthenticationReturnHandler authenticationReturn;

        public void Add_CB_onAuthenticationReturn(AuthenticationReturnHandler cb) { authenticationReturn += cb; }
        /// <summary>
        /// Login and logout callbacks are dropped here and never fire, unlike the real service,
        /// which calls them when a login or logout completes.
        /// </summary>
        public void Add_CB_onLoginRet(LoginRetHandler cb) { }
        public void Add_CB_onLogout(LogoutHandler cb) { }

        public SDKError SDKAuth(AuthParam param)
        {
            var result = string.IsNullOrEmpty(param.appKey) || string.IsNullOrEmpty(param.appSecret)
                ? AuthResult.AUTHRET_KEYORSECRETEMPTY : AuthResult.AUTHRET_SUCCESS;
            // The callback fires synchronously inside this call, with a result judged only on an
            // empty key or secret; the real SDK checks the credentials with its service and
            // reports later.
            authenticationReturn?.Invoke(result);
            return SDKError.SDKERR_SUCCESS;
        }
    }

    public class MeetingService
    {
        event MeetingStatusChangedHandler meetingStatusChanged;
        readonly RecordingController recording = new RecordingController();
        readonly UIController ui = new UIController();
        readonly H323Helper h323 = new H323Helper();
        readonly PhoneHelper phone = new PhoneHelper();
        readonly MeetingConfiguration configuration = new MeetingConfiguration();
        readonly MeetingInfo info = new MeetingInfo();

        public void Add_CB_onMeetingStatusChanged(MeetingStatusChangedHandler cb) { meetingStatusChanged += cb; }

        public SDKError Start(StartParam param)
        {
            return Enter(param.withoutloginStart.meetingNumber, param.withoutloginStart.userName, null);
        }

        public SDKError Join(JoinParam param)
        {
            return Enter(param.apiuserJoin.meetingNumber, param.apiuserJoin.userName, param.apiuserJoin.psw);
        }

        SDKError Enter(ulong meetingNumber, string userName, string password)
        {
            if (meetingNumber == 0 || string.IsNullOrEmpty(userName))
                return SDKError.SDKERR_INVALID_PARAMETER;
            info.MeetingNumber = meetingNumber;
            info.UserName = userName;
            info.Password = password;
            // Both status changes are raised synchronously before Enter returns, whereas the real
            // SDK reports status asynchronously as the connection proceeds.
            meetingStatusChanged?.Invoke(MeetingStatus.MEETING_STATUS_CONNECTING, 0);
            meetingStatusChanged?.Invoke(MeetingStatus.MEETING_STATUS_INMEETING, 0);
            return SDKError.SDKERR_SUCCESS;
        }

        public RecordingController GetMeetingRecordingController() { return recording; }
        public UIController GetUIController() { return ui; }
        public H323Helper GetH323Helper() { return h323; }
        public PhoneHelper GetMeetingPhoneHelper() { return phone; }
        public MeetingConfiguration GetMeetingConfiguration() { return configuration; }
        public MeetingInfo GetMeetingInfo() { return info; }
    }

    public class RecordingController
    {
        public void Add_CB_onRecording2MP4Done(Recording2MP4DoneHandler cb) { }
    }

    public class UIController
    {
        public void Add_CB_onInviteBtnClicked(InviteBtnClickedHandler cb) { }
    }

    /// <summary>
    /// Keeps the devices called out; their addresses are each device's IP and E.164 number.
    /// </summary>
    public class H323Helper
    {
        readonly List<H323Device> devices = new List<H323Device>();
        string paringCode = string.Empty;

        public void Add_CB_onParingH323Result(ParingH323ResultHandler cb) { }
        public void Add_CB_onCalloutStatusNotify(CalloutStatusNotifyHandler cb) { }

        public SDKError SendMeetingParingCode(ulong meetingNum, string code)
        {
            paringCode = code ?? string.Empty;
            return SDKError.SDKERR_SUCCESS;
        }

        public SDKError CallOutH323(H323Device device)
        {
            devices.Add(device);
            return SDKError.SDKERR_SUCCESS;
        }

        public SDKError CancelCallOutH323()
        {
            devices.Clear();
            return SDKError.SDKERR_SUCCESS;
        }

        public string[] GetH323Address()
        {
            var addresses = new List<string>();
            foreach (var device in devices)
            {
                addresses.Add(device.ip);
                addresses.Add(device.e164num);
            }
            return addresses.ToArray();
        }

        public string GetH323Password() { return paringCode; }
    }

    public class PhoneHelper
    {
        public void Add_CB_onInviteCallOutUserStatus(InviteCallOutUserStatusHandler cb) { }
        /// <summary>
        /// No call is placed and each of these methods returns success, whereas the real helper
        /// dials out or hangs up a phone line.
        /// </summary>
        public SDKError InviteCallOutUser(string countryCode, string phoneNumber, string name) { return SDKError.SDKERR_SUCCESS; }
        public SDKError CancelCallOut() { return SDKError.SDKERR_SUCCESS; }
        public SDKError CallMe(string countryCode, string phoneNumber) { return SDKError.SDKERR_SUCCESS; }
        public SDKError Hangup() { return SDKError.SDKERR_SUCCESS; }
    }

    public class MeetingConfiguration
    {
        public void EnableInviteButtonOnMeetingUI(bool bEnable) { }
    }

    public class MeetingInfo
    {
        internal ulong MeetingNumber;
        internal string UserName;
        internal string Password;

        public string GetInviteEmailTitle() { return string.Format("{0}: {1}", UserName, MeetingNumber); }
        public string GetInviteEmailTeamplate() { return string.Format("{0} {1} {2}", UserName, MeetingNumber, Password).Trim(); }
    }

    public class SettingService
    {
        readonly RecordingSettings recording = new RecordingSettings();

        public RecordingSettings GetRecordingSettings() { return recording; }

        public SDKError ShowSettingDlg(ref ValueType param)
        {
            // Shows no dialog and ignores the parameter, whereas the real method opens the
            // settings dialog.
            return SDKError.SDKERR_SUCCESS;
        }
    }

    public class RecordingSettings
    {
        public SDKError SetRecordingPath(string szPath)
        {
            return string.IsNullOrEmpty(szPath) ? SDKError.SDKERR_INVALID_PARAMETER : SDKError.SDKERR_SUCCESS;
        }
    }
}
