#region

using System;
using System.Runtime.InteropServices;

#endregion

namespace ObleLin.Service
{
    /// <summary>
    ///__authresult
    /// </summary>
    internal enum AuthResult
    {
        /// <summary>
        /// The numbers must stay equal to the native auth codes, because callbacks carry them as a
        /// plain int, which NewLibsHelper.onAuthenticationReturn forwards to the app. This enum
        /// shares its name with ZOOM_SDK_DOTNET_WRAP.AuthResult, and inside this namespace an
        /// unqualified AuthResult binds to this one. That is why NewLibsHelper writes the wrapper
        /// type in full.
        /// </summary>
        AUTHRET_SUCCESS = 0,	//__clang__ sdk鉴权成功
        AUTHRET_KEYORSECRETEMPTY = 1,	//__clang__需要身份验证但没有输入密钥
        AUTHRET_KEYORSECRETWRONG = 2,	//__clang__ Key或SECRET错误
        AUTHRET_ACCOUNTNOTSUPPORT = 3,    //__clang__ 账户没有SDK使用权限
        AUTHRET_ACCOUNTNOTENABLESDK = 4,    //__clang__ 账户没有开启SDK服务
        /// <summary>
        /// Codes 5 and 6 have no separate handling anywhere shown. Treat them as failures.
        /// </summary>
        AUTHRET_UNKNOWN = 5,
        AUTHRET_NONE = 6
    }

    /// <summary>
    /// __h323_device_type
    /// </summary>
    internal enum H323_Device_Type
    {
        /// <summary>
        /// These values match the int that CallOutH323 takes as its device type. 0 is unknown, 1 is
        /// H.323 and 2 is SIP.
        /// </summary>
        H323_DeviceType_Unknown = 0,		//未知
        H323_DeviceType_H323 = 1,		    //H323
        H323_DeviceType_SIP = 2		        //SIP
    }

    /// <summary>
    /// __h323callout_status
    /// </summary>
    internal enum H323CalloutStatus
    {
        /// <summary>
        /// OnCalloutStatusNotify carries these values as an int. Compare them by number; reordering
        /// or renumbering them breaks the mapping.
        /// </summary>
        H323Callout_Unknown = 0, //未知
        H323Callout_Success = 1, //成功
        /// <summary>
        /// Ring is an in-progress state, not a final result, so more notifications follow it.
        /// </summary>
        H323Callout_Ring = 2, //振铃中
        H323Callout_Timeout = 3, //超时
        H323Callout_Failed = 4 //失败
    }

    /// <summary>
    /// __h323_paring_result
    /// </summary>
    internal enum H323ParingResult
    {
        /// <summary>
        /// OnParingH323Result carries these values as an int. This enum has the same name as the
        /// wrapper type, so NewLibsHelper writes ZOOM_SDK_DOTNET_WRAP.H323ParingResult in full.
        /// </summary>
        H323Paring_Unknown = 0, //未知
        /// <summary>
        /// Only 1 means the paired device was told the code. Every other value, including 0, is a
        /// failure or unknown.
        /// </summary>
        H323Paring_Success = 1, //成功
        H323Paring_Meeting_Not_Exist = 2, //会议不存在
        H323Paring_Paringcode_Not_Exist = 3, //配对码不存在
        H323Paring_No_Privilege = 4, //权限不足
        H323Paring_Other_Error = 5 //其他错误
    }

    /// <summary>
    /// 手机邀请失败原因
    /// </summary>
    internal enum PhoneFailedReason
    {
        /// <summary>
        /// This is the second int of OnInviteCalloutUserStatus. Read it together with the phone
        /// status; 0 means no failure reason was given.
        /// </summary>
        PhoneFailedReason_None = 0,
        PhoneFailedReason_Busy = 1,
        PhoneFailedReason_Not_Available = 2,
        PhoneFailedReason_User_Hangup = 3,
        PhoneFailedReason_Other_Fail = 4,
        PhoneFailedReason_No_Answer = 5,
        /// <summary>
        /// Codes 6 to 8 are refusals by the service, not by the called phone. Retrying at once can
        /// hit the same block.
        /// </summary>
        PhoneFailedReason_Block_No_Host = 6,
        PhoneFailedReason_Block_High_Rate = 7,
        PhoneFailedReason_Block_Too_Frequent = 8
    }

    /// <summary>
    /// Native entry points of bVideoSDK.dll and IconLoader.dll. Any delegate passed to a Set...Func
    /// import must stay referenced by managed code for as long as native code may call it.
    /// Otherwise the garbage collector can free it and the next callback jumps into freed memory.
    /// Imports that return IntPtr hand back a native UTF-16 pointer, because of CharSet.Unicode;
    /// read it with Marshal.PtrToStringUni. The recording callback here also gets its path as an
    /// IntPtr, unlike the string used in NewLibsHelper.
    /// </summary>
    public static class LibsHelper
    {
        #region CallBack 委托模型
        /// <summary>
        /// 设置代理设置订阅函数  bool CALLBACK SetProxyUserFunc(wchar_t* strProxyUser, const UINT nUserLength, wchar_t* strProxyPsw, const UINT nPswLength);
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegateOnSetProxyUserPwd(out IntPtr strProxyUser, out IntPtr strProxyPsw);

        /// <summary>
        /// 录制文件回调 typedef void(CALLBACK *onRecording2MP4Done)(bool bsuccess, int iResult, wchar_t* szPath);
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegateOnRecording2MP4Done(bool bsuccess, int iResult, IntPtr szPath);

        /// <summary>
        /// SDK 认证监听委托  SetAuthenticationReturn(onAuthenticationReturn pFunc)
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegateAuthenticationReturn(int nRet);

        /// <summary>
        /// 会议结束监听回调
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegateOnMeetingStatusEnd(bool bIsNormalEnd);



        /// <summary>
        /// 链接H323 结果监听回调
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnInviteButtonClicked();

        /// <summary>
        /// 配对码执行结果
        /// </summary>
        /// <param name="parsingResult"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnParingH323Result(int parsingResult);

        /// <summary>
        /// 发送配对码 执行结果
        /// </summary>
        /// <param name="calloutStatus"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnCalloutStatusNotify(int calloutStatus);

        /// <summary>
        /// 手机邀请结果监听回调
        /// </summary>
        /// <param name="phoneStatus"></param>
        /// <param name="failedReason"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnInviteCalloutUserStatus(int phoneStatus, int failedReason);
        #endregion
        #region ICON

        /// <summary>
        /// IconLoader.dll uses StdCall, while bVideoSDK.dll uses Cdecl. The convention has to match
        /// the native export, or the stack is left unbalanced on 32-bit builds.
        /// </summary>
        [DllImport("IconLoader.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int Test(int a, int b);

        /// <summary>
        /// Returns a plain int. InitilizeSDK takes int icon IDs and a module handle, which is the
        /// kind of data this import and GetDllHandle return.
        /// </summary>
        [DllImport("IconLoader.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int GetAppIconID();

        /// <summary>
        /// The handle comes from native code and is returned as-is. Managed code does not own it,
        /// so it must not free it.
        /// </summary>
        [DllImport("IconLoader.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern IntPtr GetDllHandle();

        #endregion

        #region Normal Function
        /// <summary>
        /// SDK 鉴权 接口
        /// </summary>
        /// <param name="strChannelId"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "AuthSdk")]
        public static extern int AuthSdk(string strChannelId, string strKey);

        /// <summary>
        /// 加入会议 （临时验证，不正常加入会议，无法使用Web接口）
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strMeetingNo"></param>
        /// <param name="strUId"></param>
        /// <param name="strCUID"></param>
        /// <param name="strMeetingPsw"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "JoinMeeting")]
        internal static extern int JoinMeeting(string strUserName, string strMeetingNo, string strUId = null,
            string strCUID = null, string strMeetingPsw = null);

        /// <summary>
        /// 开始会议 （正常开会）
        /// </summary>
        /// <param name="strUserId"></param>
        /// <param name="strUserName"></param>
        /// <param name="strUserToken"></param>
        /// <param name="strMeetingNo"></param>
        /// <param name="strCUID"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "StartMeeting")]
        internal static extern int StartMeeting(string strUserId, string strUserName, string strUserToken,
            string strMeetingNo, string strCUID = null);

        /// <summary>
        /// 设置 会议录制文件 保存的路径（只能使用Append分支，单独使用Settings 的SetRecordingPath 会出现死锁）
        /// </summary>
        /// <param name="szPath"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetRecordingPath")]
        internal static extern bool SetRecordingPath(string szPath);

        /// <summary>
        /// 显示 SDK的设置界面（暂未实现，暂时使用logic Ui）
        /// </summary>
        /// <param name="hParent"></param>
        /// <param name="top"></param>
        /// <param name="left"></param>
        /// <param name="bShow"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "ShowSettingDlg")]
        internal static extern int ShowSettingDlg(IntPtr hParent, int top, int left, bool bShow);

        /// <summary>
        /// 获取Hua文模板
        /// </summary>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "GetInviteEmailTeamplate")]
        internal static extern IntPtr GetInviteEmailTeamplate();

        /// <summary>
        /// 获取Hua文标题
        /// </summary>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "GetInviteEmailTitle")]
        internal static extern IntPtr GetInviteEmailTitle();

        /// <summary>
        /// 邀请 手机打入会议
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="phoneNumber"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "InviteCallOutUser")]
        internal static extern int InviteCallOutUser(string countryCode, string phoneNumber, string name);

        /// <summary>
        /// 取消手机拨入
        /// </summary>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "CancelCallOut")]
        internal static extern int CancelCallOut();

        /// <summary>
        /// 回电 打电话到会议
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "CallMe")]
        internal static extern int CallMe(string countryCode, string phoneNumber);

        /// <summary>
        /// 取消回电
        /// </summary>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "Hangup")]
        internal static extern int Hangup();

        /// <summary>
        /// H323 拨出 视频
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ip"></param>
        /// <param name="e164num"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "CallOutH323")]
        internal static extern int CallOutH323(string name, string ip, string e164num, int type);

        /// <summary>
        /// 取消H323呼叫
        /// </summary>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "CancelCallOutH323")]
        internal static extern int CancelCallOutH323();
        #endregion

        #region CallBack 注册回调

        /// <summary>
        /// SDK 结果监听 （key 、secret）
        /// </summary>
        /// <param name="pFunc"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetAuthenticationReturn")]
        public static extern void SetAuthenticationReturn(CallbackDelegateAuthenticationReturn pFunc);

        /// <summary>
        /// 录制文件 保存 回调
        /// </summary>
        /// <param name="pFunc"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetOnRecording2MP4Done")]
        public static extern void SetOnRecording2MP4Done(CallbackDelegateOnRecording2MP4Done pFunc);

        /// <summary>
        /// 会议结束监听事件
        /// </summary>
        /// <param name="pFunc"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetMeetingStatusEndFunc")]
        public static extern void SetMeetingStatusEndFunc(CallbackDelegateOnMeetingStatusEnd pFunc);

        /// <summary>
        /// 发送变化后的配对码给H323/SIP真机，使真机加入会议 
        /// </summary>
        /// <param name="meetingNum"></param>
        /// <param name="paringCode"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SendMeetingParingCode")]
        internal static extern int SendMeetingParingCode(ulong meetingNum, string paringCode);


        #endregion

        #region 帅叹号模块
        /// <summary>
        /// SDK 初始化 接口
        /// </summary>
        /// <param name="hInstance"></param>
        /// <param name="uiWindowIconBigID"></param>
        /// <param name="uiWindowIconSmallID"></param>
        /// <param name="strBrandName"></param>
        /// <param name="strSupportUrl"></param>
        /// <param name="emLanguageID"></param>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "InitilizeSDK")]
        internal static extern int InitilizeSDK(IntPtr hInstance, int uiWindowIconBigID, int uiWindowIconSmallID,
            string strBrandName, string strSupportUrl, int emLanguageID);


        /// <summary>
        /// 获取H323 H.323 地址字符串
        /// </summary>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "GetH323Address")]
        internal static extern IntPtr GetH323Address();

        /// <summary>
        /// SDK 释放资源
        /// </summary>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "ReleaseSdk")]
        internal static extern void ReleaseSdk();

        /// <summary>
        /// 设置 SDK的代理回调
        /// </summary>
        /// <param name="pFunc"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetProxyUserFunc")]
        public static extern void SetProxyUserFunc(CallbackDelegateOnSetProxyUserPwd pFunc);

        /// <summary>
        /// 控制会议中 邀请视频会议（H323 SIP 呼叫）按钮的开启与隐藏
        /// </summary>
        /// <param name="bEnable"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "EnableInviteButtonOnMeetingUI")]
        public static extern void EnableInviteButtonOnMeetingUI(bool bEnable);

        /// <summary>
        /// 会议中点击 设置H323相关 按钮监听
        /// </summary>
        /// <param name="pFunc"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetOnInviteBtnClickedFunc")]
        public static extern void SetOnInviteBtnClickedFunc(OnInviteButtonClicked pFunc);


        /// <summary>
        /// 注册 H323取消、配对码发送的执行结果
        /// </summary>
        /// <param name="pFunc"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetParingH323ResultFunc")]
        public static extern void SetParingH323ResultFunc(OnParingH323Result pFunc);

        /// <summary>
        /// 注册 发送配对码的执行结果
        /// </summary>
        /// <param name="pFunc"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetCalloutStatusNotifyFunc")]
        public static extern void SetCalloutStatusNotifyFunc(OnCalloutStatusNotify pFunc);


        /// <summary>
        /// 获取H.323/SIP 的配对密码
        /// A.在会议中，将配对码发送给H.323/SIP 终端，这样设备 可以呼叫到会议中。
        /// B.替代摄像头、麦克风等设备。
        /// </summary>
        /// <returns></returns>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "GetH323Password")]
        internal static extern IntPtr GetH323Password();

        /// <summary>
        /// 注册邀请结果的监听
        /// </summary>
        /// <param name="pFunc"></param>
        [DllImport("bVideoSDK.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            EntryPoint = "SetInviteCallOutUserStatus")]
        public static extern void SetInviteCallOutUserStatus(OnInviteCalloutUserStatus pFunc);

        #endregion
    }
}
