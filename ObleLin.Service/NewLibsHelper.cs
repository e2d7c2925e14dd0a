#if !LINUX
#region

using System;
using System.Runtime.InteropServices;
using ZOOM_SDK_DOTNET_WRAP;

#endregion

namespace ObleLin.Service
{
    public static class NewLibsHelper
    {
        #region 公共委托模型

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegateOnRecording2MP4Done(bool bsuccess, int iResult, string szPath);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegateAuthenticationReturn(int nRet);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegateOnMeetingStatusEnd(bool bIsNormalEnd);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnInviteButtonClicked();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnParingH323Result(int parsingResult);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnCalloutStatusNotify(int calloutStatus);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnInviteCalloutUserStatus(int phoneStatus, int failedReason);

        #endregion

        /// <summary>
        /// 界面语言，其值按数字转为SDK_LANGUAGE_ID；0表示未知语言
        /// </summary>
        public enum LANGUAGE_ID
        {
            LANGUAGE_ID_ENGLISHI = 1,
            LANGUAGE_ID_CHINESE = 2,
            LANGUAGE_ID_TW = 3
        }

        #region Normal Function

        /// <summary>
        /// SDK 初始化 接口
        /// </summary>
        /// <param name="strBrandName"></param>
        /// <param name="strSupportUrl"></param>
        /// <param name="emLanguageID"></param>
        /// <returns></returns>
        public static int InitilizeSDK(string strBrandName, string strSupportUrl, int emLanguageID)
        {
            var initParam = new InitParam()
            {
                web_domain = strSupportUrl,
                language_id = (SDK_LANGUAGE_ID)Enum.ToObject(typeof(SDK_LANGUAGE_ID), emLanguageID),
                brand_name = strBrandName,
            };

            var ret = CZoomSDKeDotNetWrap.Instance.Initialize(initParam);

            return (int)ret;
        }

        /// <summary>
        /// SDK 释放资源
        /// </summary>
        public static void ReleaseSdk()
        {
            CZoomSDKeDotNetWrap.Instance.CleanUp();
        }

        /// <summary>
        /// SDK 鉴权
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secret"></param>
        /// <returns></returns>
        public static unsafe int AuthSdk(string key, string secret) 
        {
            CZoomSDKeDotNetWrap.Instance.GetAuthServiceWrap().Add_CB_onAuthenticationReturn(onAuthenticationReturn);
            CZoomSDKeDotNetWrap.Instance.GetAuthServiceWrap().Add_CB_onLoginRet(onLoginRet);
            CZoomSDKeDotNetWrap.Instance.GetAuthServiceWrap().Add_CB_onLogout(onLogout);

            CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingRecordingController().Add_CB_onRecording2MP4Done(onRecording2MP4Done);
            CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().Add_CB_onMeetingStatusChanged(onMeetingStatusChanged);

            CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetUIController().Add_CB_onInviteBtnClicked(onInviteBtnClicked);
            CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetH323Helper().Add_CB_onParingH323Result(onParingH323Result);
            CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetH323Helper().Add_CB_onCalloutStatusNotify(onCalloutStatusNotify);
            CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingPhoneHelper().Add_CB_onInviteCallOutUserStatus(onInviteCallOutUserStatus);

            var param = new AuthParam()
            {
                appKey = key,
                appSecret = secret,
            };

            var ret = CZoomSDKeDotNetWrap.Instance.GetAuthServiceWrap().SDKAuth(param);
            return (int)ret;
        }

        /// <summary>
        /// 开始会议 （正常开会）
        /// </summary>
        /// <param name="strUserId"></param>
        /// <param name="strUserName"></param>
        /// <param name="strUserToken"></param>
        /// <param name="strMeetingNo"></param>
        /// <param name="strCUID"></param>
        /// <returns></returns>
        public static int StartMeeting(string strUserId, string strUserName, string strUserToken, string strMeetingNo, string strCUID = null)
        {
            var startParam = new StartParam()
            {
                userType = SDKUserType.SDK_UT_WITHOUT_LOGIN,
                withoutloginStart = new StartParam4WithoutLogin()
                {
                    meetingNumber = ulong.Parse(strMeetingNo),
                    userID = strUserId,
                    userToken = strUserToken,
                    userZAK = strCUID,
                    userName = strUserName,
                    zoomuserType = ZoomUserType.ZoomUserType_APIUSER,
                }
            };

            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().Start(startParam);
            return (int)ret;
        }

        /// <summary>
        /// 加入会议 （临时验证，不正常加入会议，无法使用Web接口）
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strMeetingNo"></param>
        /// <param name="strUId"></param>
        /// <param name="strCUID"></param>
        /// <param name="strMeetingPsw"></param>
        /// <returns></returns>
        public static int JoinMeeting(string strUserName, string strMeetingNo, string strUId = null, string strCUID = null, string strMeetingPsw = null)
        {
            var joinParam = new JoinParam()
            {
                userType = SDKUserType.SDK_UT_APIUSER,
                apiuserJoin = new JoinParam4APIUser()
                {
                    meetingNumber = ulong.Parse(strMeetingNo),
                    userName = strUserName,
                    userID = strUId,
                    userZAK = strCUID,
                    psw = strMeetingPsw,
                }
            };

            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().Join(joinParam);
            return (int)ret;
        }

        /// <summary>
        /// 控制会议中 邀请视频会议（H323 SIP 呼叫）按钮的开启与隐藏
        /// </summary>
        /// <param name="bEnable"></param>
        public static void EnableInviteButtonOnMeetingUI(bool bEnable)
        {
            CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingConfiguration().EnableInviteButtonOnMeetingUI(bEnable);
        }

        /// <summary>
        /// 设置 会议录制文件 保存的路径
        /// </summary>
        /// <param name="szPath"></param>
        /// <returns></returns>
        public static bool SetRecordingPath(string szPath)
        {
            var ret = CZoomSDKeDotNetWrap.Instance.GetSettingServiceWrap().GetRecordingSettings().SetRecordingPath(szPath);
            if (ret == SDKError.SDKERR_SUCCESS)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 显示 SDK的设置界面（暂未实现，暂时使用logic Ui）
        /// </summary>
        /// <param name="hParent"></param>
        /// <param name="top"></param>
        /// <param name="left"></param>
        /// <param name="bShow"></param>
        /// <returns></returns>
        public static int ShowSettingDlg(IntPtr hParent, int top, int left, bool bShow)
        {
            var param = new ShowSettingDlgParam()
            {
                bShow = bShow,
                top = top,
                left = left
            };
            param.hParent.value = (uint)(int)hParent;

            ValueType workParam = param;

            var ret = CZoomSDKeDotNetWrap.Instance.GetSettingServiceWrap().ShowSettingDlg(ref workParam);
            return (int)ret;
        }

        /// <summary>
        /// 发送变化后的配对码给H323/SIP真机，使真机加入会议 
        /// </summary>
        /// <param name="meetingNum"></param>
        /// <param name="paringCode"></param>
        /// <returns></returns>
        public static int SendMeetingParingCode(ulong meetingNum, string paringCode)
        {
            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetH323Helper().SendMeetingParingCode(meetingNum, paringCode);
            return (int)ret;
        }

        /// <summary>
        /// 获取Hua文模板
        /// </summary>
        /// <returns></returns>
        public static string GetInviteEmailTeamplate()
        {
            return CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingInfo().GetInviteEmailTeamplate();
        }

        /// <summary>
        /// 获取Hua文标题
        /// </summary>
        /// <returns></returns>
        public static string GetInviteEmailTitle()
        {
            return CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingInfo().GetInviteEmailTitle();
        }

        /// <summary>
        /// 邀请 手机打入会议
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="phoneNumber"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int InviteCallOutUser(string countryCode, string phoneNumber, string name)
        {
            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingPhoneHelper().InviteCallOutUser(countryCode, phoneNumber, name);
            return (int)ret;
        }

        /// <summary>
        /// 取消手机拨入
        /// </summary>
        /// <returns></returns>
        public static int CancelCallOut()
        {
            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingPhoneHelper().CancelCallOut();
            return (int)ret;
        }

        /// <summary>
        /// 回电 打电话到会议
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        public static int CallMe(string countryCode, string phoneNumber)
        {
            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingPhoneHelper().CallMe(countryCode, phoneNumber);
            return (int)ret;
        }

        /// <summary>
        /// 取消回电
        /// </summary>
        /// <returns></returns>
        public static int Hangup()
        {
            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetMeetingPhoneHelper().Hangup();
            return (int)ret;
        }

        /// <summary>
        /// H323 拨出 视频(已废弃，推迟使用)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ip"></param>
        /// <param name="e164num"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int CallOutH323(string name, string ip, string e164num, int type)
        {
            var data = new H323Device()
            {
                e164num = e164num,
                ip = ip,
                name = name,
                type = (H323DeviceType)Enum.ToObject(typeof(H323DeviceType), type),
            };
            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetH323Helper().CallOutH323(data);

            return (int)ret;
        }

        /// <summary>
        /// 取消H323呼叫
        /// </summary>
        /// <returns></returns>
        public static int CancelCallOutH323()
        {
            var ret = CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetH323Helper().CancelCallOutH323();
            return (int)ret;
        }

        /// <summary>
        /// 获取H323 H.323 地址字符串
        /// </summary>
        /// <returns></returns>
        public static string[] GetH323Address()
        {
            return CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetH323Helper().GetH323Address();
        }

        /// <summary>
        /// 获取H.323/SIP 的配对密码
        /// A.在会议中，将配对码发送给H.323/SIP 终端，这样设备 可以呼叫到会议中。
        /// B.替代摄像头、麦克风等设备。
        /// </summary>
        /// <returns></returns>
        public static string GetH323Password()
        {
            return CZoomSDKeDotNetWrap.Instance.GetMeetingServiceWrap().GetH323Helper().GetH323Password();
        }

        #endregion
        #region CallBack 注册回调

        /// <summary>
        /// 当收到登录操作结果的通知时触发。
        /// </summary>
        /// <param name="ret">login统一返回码，<see cref="LOGINSTATUS"/></param>
        /// <param name="pAccountInfo">登录账户信息，用于获取相关账户的信息，当登录失败时为空，<see cref="IAccountInfo"/></param>
        public static void onLoginRet(LOGINSTATUS ret, IAccountInfo pAccountInfo)
        {
        }

        /// <summary>
        /// 当退出操作结果的通知时触发。
        /// </summary>
        public static void onLogout()
        {
        }

        public static event CallbackDelegateOnRecording2MP4Done CallbackDelegateOnRecording2MP4DoneEvent;
        /// <summary>
        /// 录制文件回调 录制结束后 触发回调
        /// </summary>
        /// <param name="pFunc"></param>
        public static void SetOnRecording2MP4Done(CallbackDelegateOnRecording2MP4Done pFunc)
        {
            CallbackDelegateOnRecording2MP4DoneEvent = pFunc;
        }
        public static void onRecording2MP4Done(bool bsuccess, int iResult, string szPath)
        {
            CallbackDelegateOnRecording2MP4DoneEvent(bsuccess, iResult, szPath);
        }

        public static event CallbackDelegateAuthenticationReturn CallbackDelegateAuthenticationReturnEvent;
        /// <summary>
        /// 设置SDK SDKAuth 结果监听 （key 、secret）
        /// </summary>
        /// <param name="pFunc"></param>
        public static void SetAuthenticationReturn(CallbackDelegateAuthenticationReturn pFunc)
        {
            CallbackDelegateAuthenticationReturnEvent = pFunc;
        }
        public static void onAuthenticationReturn(ZOOM_SDK_DOTNET_WRAP.AuthResult ret)
        {
            CallbackDelegateAuthenticationReturnEvent((int) ret);
        }

        public static event CallbackDelegateOnMeetingStatusEnd CallbackDelegateOnMeetingStatusEndEvent;
        /// <summary>
        /// 设置 会议结束监听事件
        /// </summary>
        /// <param name="pFunc"></param>
        public static void SetMeetingStatusEndFunc(CallbackDelegateOnMeetingStatusEnd pFunc)
        {
            CallbackDelegateOnMeetingStatusEndEvent = pFunc;
        }
        public static void onMeetingStatusChanged(MeetingStatus status, int iResult)
        {
            switch (status)
            {
                case MeetingStatus.MEETING_STATUS_DISCONNECTING:
                case MeetingStatus.MEETING_STATUS_FAILED:
                    CallbackDelegateOnMeetingStatusEndEvent(false);
                    break;
                case MeetingStatus.MEETING_STATUS_ENDED:
                    CallbackDelegateOnMeetingStatusEndEvent(true);
                    break;
            }
        }

        public static event OnInviteButtonClicked OnInviteButtonClickedEvent;
        /// <summary>
        /// 会议中点击 设置H323相关 按钮监听
        /// </summary>
        /// <param name="pFunc"></param>
        public static void SetOnInviteBtnClickedFunc(OnInviteButtonClicked pFunc)
        {
            OnInviteButtonClickedEvent = pFunc;
        }
        public static unsafe void onInviteBtnClicked(bool* handled)
        {
            // The program shows its own invitation, so the SDK is told the click is handled.
            *handled = true;
            OnInviteButtonClickedEvent();
        }

        public static event OnParingH323Result OnParingH323ResultEvent;
        /// <summary>
        /// 注册 H323取消、配对码发送的执行结果
        /// </summary>
        /// <param name="pFunc"></param>
        public static void SetParingH323ResultFunc(OnParingH323Result pFunc)
        {
            OnParingH323ResultEvent = pFunc;
        }
        public static void onParingH323Result(ZOOM_SDK_DOTNET_WRAP.H323ParingResult result, ulong meetingId)
        {
            OnParingH323ResultEvent((int)result);
        }

        public static event OnCalloutStatusNotify OnCalloutStatusNotifyEvent;
        /// <summary>
        /// 注册 发送配对码的执行结果
        /// </summary>
        /// <param name="pFunc"></param>
        public static void SetCalloutStatusNotifyFunc(OnCalloutStatusNotify pFunc)
        {
            OnCalloutStatusNotifyEvent = pFunc;
        }
        public static void onCalloutStatusNotify(ZOOM_SDK_DOTNET_WRAP.H323CalloutStatus status)
        {
            OnCalloutStatusNotifyEvent((int)status);
        }

        public static event OnInviteCalloutUserStatus OnInviteCalloutUserStatusEvent;
        /// <summary>
        /// 注册邀请结果的监听
        /// </summary>
        /// <param name="pFunc"></param>
        public static void SetInviteCallOutUserStatus(OnInviteCalloutUserStatus pFunc)
        {
            OnInviteCalloutUserStatusEvent = pFunc;
        }
        public static void onInviteCallOutUserStatus(PhoneStatus status, ZOOM_SDK_DOTNET_WRAP.PhoneFailedReason reason)
        {
            OnInviteCalloutUserStatusEvent((int)status, (int)reason);
        }

        #endregion
    }
}
#endif
