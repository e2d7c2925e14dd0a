/*
 * Serves the meeting screens in three ways: it passes calls through to the meeting SDK singleton
 * (Meeting.SharedInstance) to start, join and call out; it calls server endpoints through a new
 * BaseService<T> per call, signed with App.UserName and App.Password, for scheduling, room and
 * message data; and it keeps recently used conference IDs in application settings. Times go to the
 * server as UTC strings, and StartTime values in responses are converted in place to local time
 * before they are returned. Most endpoint methods report failure by returning an empty collection,
 * null, -1 or false. GetConfByMeetingNumberWithoutLogin throws instead. StartConference(string, …)
 * reuses App.PrivateMeeting, which it also fills from a server lookup, so later starts of the
 * exclusive private meeting skip the server.
 */
using ObleLin.Models;
using ObleLin.Models.Request;
using ObleLin.Models.Response;
using ObleLin.Service;
using ObleLin.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using ConfStatus = ObleLin.Models.Response.ConfStatus;

namespace ObleLin.ServiceLogic
{
    /// <summary>
    /// Each endpoint method opens its own BaseService&lt;T&gt; inside a using block, so no
    /// connection or response state is carried between calls on one instance.
    /// </summary>
    public class ConferenceService : BaseService
    {
        /// <summary>
        /// Building an instance has a side effect: Bootstrap.Initialize runs each time a
        /// ConferenceService is constructed, before any method on that instance can be called.
        /// </summary>
        public ConferenceService()
        {
            //在此初始化所有和SDK交互的类
            Bootstrap.Initialize();
            
        }
        /// <summary>
        /// The last conference ID saved when a meeting was started or joined.
        /// </summary>
        /// <returns></returns>
        public string GetLastSuccessStoredConferenceID()
        {
            // A null setting is turned into "", so callers get either a stored ID or an empty
            // string and never null.
            return string.IsNullOrEmpty(ObleLin.Properties.Settings.Default.LastSuccessStoredConferenceID)? "" : ObleLin.Properties.Settings.Default.LastSuccessStoredConferenceID;  
        }

        public void DisplaySystemTimeZoneDialog()
        {
            // Launches the Windows Date and Time control panel applet as a separate process and
            // returns without waiting for it to close.
            Process.Start("timedate.cpl");
        }

        /// <summary>
        /// 返回一个key、value的集合，其中key的值是返回标准时区的ID，value的值是返回标准时区的相关信息。
        /// </summary>
        public Dictionary<string, string> GetSystemTimeZones()
        {
            // Keys are TimeZoneInfo.Id values. The indexer assignment below means a repeated Id
            // would overwrite the earlier entry instead of throwing as Add would.
            Dictionary<string, string> timeZoneList = new Dictionary<string, string>();
            //获取本地计算机的时区集合
            System.Collections.ObjectModel.ReadOnlyCollection<TimeZoneInfo> tzList = TimeZoneInfo.GetSystemTimeZones();
            foreach (var _zone in tzList)
            {
                // The label is StandardName plus the DisplayName prefix up to and including the
                // first ')'. For example, "China Standard Time" with "(UTC+08:00) Beijing, …"
                // gives "China Standard Time (UTC+08:00)". If DisplayName has no ')', IndexOf
                // returns -1, the substring length becomes 0, and only StandardName followed by a
                // space remains.
                string sys = _zone.StandardName + " " + _zone.DisplayName.Substring(0, (_zone.DisplayName.IndexOf(')') + 1));
                timeZoneList[_zone.Id] = sys;
            }
            return timeZoneList;
        }

        public void ShowSettingDlg(IntPtr hParent,int top,int left,bool bShow)
        {
            // Forwards the parent window handle, position and visibility flag to the SDK settings
            // dialog unchanged.
            Meeting.SharedInstance.ShowSettingDlg(hParent, top, left, bShow);
        }

        /// <summary>
        /// SaveHistoryMeetingID appends the newest ID at the end, so Reverse yields the most recent
        /// first. A filter is a culture-sensitive, case-sensitive prefix match, for example "12"
        /// keeps "12345" but not "51234". A null or empty filter returns every stored ID, and a
        /// missing collection gives an empty list.
        /// </summary>
        public List<string> GetHistoryConferenceIDs(string filter)
        {
            if (ObleLin.Properties.Settings.Default.HistoryConferenceIDs != null)
            {
                if (string.IsNullOrEmpty(filter))
                    return ObleLin.Properties.Settings.Default.HistoryConferenceIDs.Cast<string>().Reverse().ToList();
                else
                    return ObleLin.Properties.Settings.Default.HistoryConferenceIDs.Cast<string>().Reverse().Where(c => c.StartsWith(filter)).ToList();
            }
            else
                return new List<string>();
        }

        /// <summary>
        /// This method is static, so call sites without a service instance can record history. It
        /// marks the ID as the last success and moves or adds it to the end of a list of at most
        /// ten IDs, with the oldest first. A null or empty ID returns before any setting changes.
        /// </summary>
        public static void SaveHistoryMeetingID(string conferenceID)
        {
            if (string.IsNullOrEmpty(conferenceID))
                return;
            // This is written to memory here and persisted only by one of the Save calls below,
            // which run on every non-empty ID.
            ObleLin.Properties.Settings.Default.LastSuccessStoredConferenceID = conferenceID;
            if(ObleLin.Properties.Settings.Default.HistoryConferenceIDs == null)
            {
                ObleLin.Properties.Settings.Default.HistoryConferenceIDs = new System.Collections.Specialized.StringCollection();
            }

            // The list is capped at ten IDs. Once it is full, a new ID drops the oldest entry
            // (index 0); re-saving an ID already present only moves it.
            if (ObleLin.Properties.Settings.Default.HistoryConferenceIDs.Count == 10 && !ObleLin.Properties.Settings.Default.HistoryConferenceIDs.Contains(conferenceID))
            {
                ObleLin.Properties.Settings.Default.HistoryConferenceIDs.RemoveAt(0);
            }


            // The count check above runs before this test. A full list therefore only loses its
            // oldest entry when a genuinely new ID arrives. For example, with [A..J], saving K
            // gives [B..K].
            if (!ObleLin.Properties.Settings.Default.HistoryConferenceIDs.Contains(conferenceID))
            {
                ObleLin.Properties.Settings.Default.HistoryConferenceIDs.Add(conferenceID);
                ObleLin.Properties.Settings.Default.Save();
            }
            else
            {
                // Removing and then re-adding moves an existing ID to the end, which makes it the
                // newest. For example, [A,B,C] with B saved becomes [A,C,B], and
                // GetHistoryConferenceIDs then returns B, C, A.
                ObleLin.Properties.Settings.Default.HistoryConferenceIDs.RemoveAt(ObleLin.Properties.Settings.Default.HistoryConferenceIDs.IndexOf(conferenceID));
                ObleLin.Properties.Settings.Default.HistoryConferenceIDs.Add(conferenceID);
                ObleLin.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// 加入会议
        /// </summary>
        /// <param name="conferenceID">会议ID</param>
        /// <param name="userName">用户名称</param>
        /// <param name="connectVoice">连接静音音频</param>
        /// <param name="startVideo">启动视频</param>
        public void JoinConference(string conferenceID, string userName, bool connectVoice, bool startVideo, NewLibsHelper.CallbackDelegateOnMeetingStatusEnd onMeetingEnd = null,string password="")
        {
            // Trimming keeps surrounding whitespace out of both the SDK call and the saved
            // history. A null ID throws a NullReferenceException here, before anything is joined
            // or saved.
            conferenceID = conferenceID.Trim();
            if (App.AccountType == ViewModels.AccountType.Shared)
            {

                // The empty strings fill the two SDK parameters that sit between the conference ID
                // and the password. onMeetingEnd is handed to the SDK call, so the end of the
                // meeting is reported through that callback.
                Meeting.SharedInstance.JoinMeeting(userName, conferenceID, "", "", password, onMeetingEnd);
                App.LoginService.RememberJoinName(userName);
            }
            else
            { 
                Meeting.SharedInstance.JoinMeeting(userName, conferenceID, "", "", password, onMeetingEnd);
                App.LoginService.RememberJoinName(userName);
            }
            // History is written as soon as JoinMeeting returns. An exception from the join or
            // from RememberJoinName therefore skips the save.
            SaveHistoryMeetingID(conferenceID);
        }

        /// <summary>
        /// Resolves meeting data, then asks the SDK to start the meeting under the returned UserId
        /// and Token. The callback is registered globally through NewLibsHelper only when it is
        /// non-null, so an earlier registration stays in force otherwise. If no meeting data is
        /// found, the method returns without starting anything and leaves errorMsg unchanged.
        /// </summary>
        public void StartConference(string conferenceNumber, ref string errorMsg, NewLibsHelper.CallbackDelegateOnMeetingStatusEnd onMeetingEnd = null, bool connectVoice = false, bool startVideo = false)
        {
            if (onMeetingEnd != null)
                NewLibsHelper.SetMeetingStatusEndFunc(onMeetingEnd);

            //取消“专属账户”的服务器查询，因为专属账户不允许删除，所以直接取第一次查的结果
            ConfigDataModel meeting = new ConfigDataModel();
            // The cached path is used only when all three conditions hold: an exclusive account,
            // the requested number equal to the private meeting number, and a cached
            // App.PrivateMeeting. In that case no server request is made.
            if (App.AccountType == AccountType.Exclusive && App.PrivateMeetingNumber.Equals(conferenceNumber) && App.PrivateMeeting!=null)
            {
                var pm = App.PrivateMeeting;
                meeting.ConfNumParties = pm.ConfNumParties;
                meeting.ConfStatus = pm.ConfStatus;
                meeting.ConfType = pm.ConfType;
                meeting.Duration = pm.Duration;
                meeting.HostKey = pm.HostKey;
                meeting.HostName = pm.HostName;
                meeting.MeetingName = pm.MeetingName;
                meeting.MeetingNumber = pm.MeetingNumber;
                meeting.OptionJbh = pm.OptionJbh;
                meeting.OptionStartType = pm.OptionStartType;
                meeting.optionVideoHost = pm.optionVideoHost;
                meeting.optionVideoParticipants = pm.optionVideoParticipants;
                // The cache stores StartTime as null (see the object built below), so the current
                // time is used instead.
                meeting.StartTime = DateTime.Now;
                meeting.Token = pm.Token;
                meeting.UserId = pm.UserId;
            }
            else
            {
                // GetConfBymeetingNumber returns null when the server call fails, and the null
                // check further down then skips the start.
                meeting = GetConfBymeetingNumber(conferenceNumber);
                if(meeting != null && App.AccountType == AccountType.Exclusive && App.PrivateMeetingNumber.Equals(conferenceNumber))
                {
                    // On the first successful lookup of the exclusive private meeting, a copy is
                    // cached in App.PrivateMeeting so later starts take the branch above.
                    // StartTime is deliberately stored as null.
                    var pm = new ExclusiveConfigDataModel {
                    ConfNumParties = meeting.ConfNumParties,
                    ConfStatus = meeting.ConfStatus,
                    ConfType = meeting.ConfType,
                    Duration = meeting.Duration,
                    HostKey = meeting.HostKey,
                    HostName = meeting.HostName,
                    MeetingName = meeting.MeetingName,
                    MeetingNumber = meeting.MeetingNumber,
                    OptionJbh = meeting.OptionJbh,
                    OptionStartType = meeting.OptionStartType,
                    optionVideoHost = meeting.optionVideoHost,
                    optionVideoParticipants = meeting.optionVideoParticipants,
                    StartTime = null,
                    Token = meeting.Token,
                    UserId = meeting.UserId };
                
                    App.PrivateMeeting = pm;
                }
                
            }
                        
            if (meeting != null)
            {
                if (App.AccountType == AccountType.Shared)
                {
                    // Only shared accounts are held to the schedule. A meeting set for 14:00 and
                    // started at 13:55 sets errorMsg to the "notAllowStartConf" key and returns
                    // without calling the SDK. StartTime is local here because
                    // GetConfBymeetingNumber has already converted it.
                    if (meeting.StartTime > DateTime.Now)
                    {
                        errorMsg = "notAllowStartConf";
                        return;
                    }
                }
                // The last argument is an empty string on this path. The Appointment overload
                // passes the appointment's zak in that slot.
                Meeting.SharedInstance.StartMeeting(meeting.UserId, App.NickName, meeting.Token, conferenceNumber, "");
            }
        }

        /// <summary>
        /// Starts straight from an already loaded appointment. It does no server lookup and
        /// registers no end-of-meeting callback, but it applies the same shared-account start-time
        /// rule and error key.
        /// </summary>
        public void StartConference(Appointment meeting, ref string errorMsg)
        {
            if (meeting != null)
            {
                if (App.AccountType == AccountType.Shared)
                {
                    if (meeting.StartTime > DateTime.Now)
                    {
                        errorMsg = "notAllowStartConf";
                        return;
                    }
                }
                Meeting.SharedInstance.StartMeeting(meeting.TUserID, App.NickName, meeting.TToken, meeting.MeetingNumber, meeting.zak);
            }
        }

        /// <summary>
        /// Gets the confs by login name and time.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <returns></returns>
        public List<MeetingDataModel> GetConfsByLoginNameAndTime(DateTime startTime,DateTime endTime)
        {
            // Both bounds are sent in UTC at minute precision ("yyyy-MM-dd HH:mm"). For example, a
            // local 09:30 at UTC+8 is sent as 01:30. The returned list is the response's own list
            // after its times have been converted. Failure or a null Data gives a new empty list.
            using (var service = new BaseService<ResultWithListData<MeetingDataModel>>("appapi/getConfsByLoginNameAndTime"))
            {
                var theQueryRequestData = new QueryConfsModel(App.UserName, App.Password);
                theQueryRequestData.StartTime = startTime.ToUniversalTime().ToString("yyyy-MM-dd HH:mm");
                theQueryRequestData.EndTime = endTime.ToUniversalTime().ToString("yyyy-MM-dd HH:mm");

                var responseData = service.GetData(theQueryRequestData);
                if (responseData.HandleResult() && responseData.Data != null)
                {
                    foreach (var data in responseData.Data)
                    {
                        // ToLocalTime treats a DateTime whose Kind is Unspecified as UTC, which is
                        // what lets the server's UTC values come back as local times.
                        data.StartTime = data.StartTime.ToLocalTime();
                    }
                    return responseData.Data;
                }
                else
                    return new List<MeetingDataModel>();
            }
        }

        /// <summary>
        /// Gets the room confs.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <returns></returns>
        public List<MeetingDataModel> GetRoomConfs(DateTime startDate)
        {
            // Uses the same endpoint as GetConfsByLoginNameAndTime, but it builds a fixed two-day
            // window in UTC with second precision instead of taking explicit bounds.
            using (var service = new BaseService<ResultWithListData<MeetingDataModel>>("appapi/getConfsByLoginNameAndTime"))
            {
                var theQueryRequestData = new QueryConfsModel(App.UserName,App.Password);
                startDate = startDate.ToUniversalTime();
                // The date is truncated after converting to UTC, so the window runs from UTC
                // midnight to 23:59:59 on the following UTC day. At UTC+8, a local 08:00 starts
                // the window on the same UTC day, while a local 07:00 is 23:00 UTC on the day
                // before and starts the window one day earlier.
                theQueryRequestData.StartTime = startDate.Date.ToString("yyyy-MM-dd HH:mm:ss");
                theQueryRequestData.EndTime = startDate.Date.AddDays(2).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");

                var responseData = service.GetData(theQueryRequestData);
                if (responseData.HandleResult() && responseData.Data != null)
                {
                    
                    foreach (var data in responseData.Data)
                    {
                        data.StartTime = data.StartTime.ToLocalTime();
                    }
                    return responseData.Data;
                }
                else
                    return new List<MeetingDataModel>();
            }
        }
                
        /// <summary>
        /// Same two-UTC-day window as the overload above, but for a single room and a different
        /// endpoint. The meetings come from the Confs list inside the room response.
        /// </summary>
        public List<MeetingBasicDataModel> GetRoomConfs(string roomId, DateTime startDate)
        {
            using (var service = new BaseService<ResultWithData<RoomMeetingListDataModel>>("appapi/getConfsByRoomId"))
            {
                var theQueryRequestData = new QueryConfsByRoomIDModel(App.UserName, App.Password);
                theQueryRequestData.RoomId = roomId;
                startDate = startDate.ToUniversalTime();
                theQueryRequestData.StartTime = startDate.Date.ToString("yyyy-MM-dd HH:mm:ss");
                theQueryRequestData.EndTime = startDate.Date.AddDays(2).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");

                var responseData = service.GetData(theQueryRequestData);
                if (responseData.HandleResult() && responseData.Data != null)
                {
                    foreach (var data in responseData.Data.Confs)
                    {
                        data.StartTime = data.StartTime.ToLocalTime();
                    }
                    return responseData.Data.Confs;
                }
                else
                    return new List<MeetingBasicDataModel>();
            }
        }
                
        /// <summary>
        /// Queries the room endpoint for a two-UTC-day window starting today, and returns only the
        /// Room part of the response, or null on failure.
        /// </summary>
        public RoomBasicDataModel GetRoomDetails(string roomId)
        {
            using (var service = new BaseService<ResultWithData<RoomMeetingListDataModel>>("appapi/getConfsByRoomId"))
            {
                var theQueryRequestData = new QueryConfsByRoomIDModel(App.UserName, App.Password);
                theQueryRequestData.RoomId = roomId;
                var now = DateTime.Now.ToUniversalTime();
                theQueryRequestData.StartTime = now.Date.ToString("yyyy-MM-dd HH:mm:ss");
                theQueryRequestData.EndTime = now.Date.AddDays(2).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");

                var responseData = service.GetData(theQueryRequestData);
                if (responseData.HandleResult() && responseData.Data != null)
                {
                    foreach (var data in responseData.Data.Confs)
                    {
                        data.StartTime = data.StartTime.ToLocalTime();
                    }
                    return responseData.Data.Room;
                }
                else
                    return null;
            }
        }
        
        /// <summary>
        /// Fetches one page of rooms with their meetings. The results are sorted by RoomParties,
        /// and the whole response is returned so that paging fields travel with the data. On
        /// failure a new, empty response object is returned instead.
        /// </summary>
        public ResultWithListPagerData<RoomBasicMeetingListDataModel> GetRoomsAndConfs(DateTime theStartTime, DateTime expectedTime, int duration, int pageIndex, int pageSize, int numberParticipant = 0)
        {
            using (var service = new BaseService<ResultWithListPagerData<RoomBasicMeetingListDataModel>>("appapi/getRoomsAndConfs"))
            {
                var theQueryRequestData = new QueryRoomsWithConfsModel(App.UserName, App.Password);
                var now = DateTime.Now;
                DateTime startTime;
                // If the target is today, the window starts now. Otherwise it starts two days
                // before the target's local date, clamped so it never starts in the past. For
                // example, with a target three days ahead the start is the local midnight after
                // today; with a target of tomorrow the start is clamped to now.
                if (now.Date == theStartTime.Date)
                    startTime = now;
                else
                {
                    startTime = theStartTime.Date.AddDays(-2);
                    if (startTime < DateTime.Now)
                        startTime = DateTime.Now;
                }
                // The end is 47:59:59 after the target's local midnight, that is, the last second
                // of the following day. Unlike GetRoomConfs, the window is built in local time and
                // only then converted to UTC.
                DateTime endTime = theStartTime.Date.AddHours(47).AddMinutes(59).AddSeconds(59);
                theQueryRequestData.StartTime = startTime.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss");
                theQueryRequestData.EndTime = endTime.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss");
                // DateTime.MinValue means no expected time was chosen. In that case no
                // ExpectedTime is sent and Duration is set to int.MinValue instead of the caller's
                // value.
                if (expectedTime != DateTime.MinValue)
                {
                    theQueryRequestData.ExpectedTime = expectedTime.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss");
                    theQueryRequestData.Duration = duration;
                }
                else
                    theQueryRequestData.Duration = int.MinValue;
                theQueryRequestData.PageNo = pageIndex;
                theQueryRequestData.PageSize = pageSize;
                // A participant count of zero or less leaves NumberParticipant unset. A positive
                // count is sent as a string.
                if(numberParticipant>0)
                {
                    theQueryRequestData.NumberParticipant = numberParticipant.ToString();
                }

                var responseData = service.GetData(theQueryRequestData);
                if (responseData.HandleResult() && responseData.Data != null)
                {
                    foreach (var data in responseData.Data)
                    {
                        foreach(var conf in data.Confs)
                        {
                            conf.StartTime = conf.StartTime.ToLocalTime();
                        }
                    }

                    // The sort happens in place on the response's own list, so the returned object
                    // carries the sorted order.
                    responseData.Data.Sort(new RoomComparer());

                    return responseData;
                }
                else
                    return new ResultWithListPagerData<RoomBasicMeetingListDataModel>();
            }
        }

        /// <summary>
        /// Orders rooms in ascending order of RoomParties using that value's CompareTo. List.Sort
        /// is unstable, so rooms with equal RoomParties have no guaranteed relative order.
        /// </summary>
        private class RoomComparer : IComparer<RoomBasicDataModel>
        {
            public int Compare(RoomBasicDataModel d1, RoomBasicDataModel d2)
            {
                return d1.RoomParties.CompareTo(d2.RoomParties);
            }
        }

        
        public RoomNumParties GetRoomNumParties()
        {
            // A failed call returns a new empty RoomNumParties rather than null, so callers can
            // read it without a null check.
            using (var service = new BaseService<ResultWithData<RoomNumParties>>("appapi/getRoomNumParties"))
            {
                var theQueryRequestData = new BaseTokenDataModel(App.UserName, App.Password);
                var responseData = service.GetData(theQueryRequestData);
                if (responseData.HandleResult() && responseData.Data != null)
                {
                    return responseData.Data;
                }
                else
                    return new RoomNumParties();
            }
        }
        
        public int CreateRoom(int roomParties)
        {
            // Unlike the GET-based queries, this one is sent with NewPostData. It returns the new
            // room's RoomId, or -1 when HandleResult fails or Data is null.
            using (var service = new BaseService<ResultWithData<RoomLightBasicDataModel>>("appapi/creatRoom"))
            {
                var theQueryRequestData = new CreateRoomModel(App.UserName, App.Password);
                theQueryRequestData.RoomParties = roomParties;

                var responseData = service.NewPostData(theQueryRequestData);

                if (responseData.HandleResult() && responseData.Data != null)
                {

                    return responseData.Data.RoomId;
                }
                else
                    return -1;
            }
        }

        /// <summary>
        /// Share方式预约会议
        /// </summary>
        /// <param name="info">会议数据</param>
        /// <returns>是否预约成功</returns>
        public bool ShareUserconfReservation(AppointmentDetails info, ref string meetingNumber, out string errorInfo, ref object obj)
        {
            // Schedules a shared-account meeting. On success, meetingNumber receives the server's
            // number; otherwise the caller's value is left as it was. errorInfo always receives a
            // code. obj is written only on the fallback path.
            using (var service = new BaseService<ResultWithData<ConfigDataModel>>("appapi/shareUserconfReservation"))
            {
                var theQueryRequestData = new ShareUserConfReservationModel(App.UserName, App.Password);
                theQueryRequestData.ConfName = info.ConfName;
                theQueryRequestData.HostKey = info.HostKey;
                // An immediate meeting (Immediately == 1) sends a null start time. Any other value
                // sends the StartTime in UTC.
                theQueryRequestData.StartTime = info.Immediately == 1? null : info.StartTime.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss");
                // The duration is converted to whole minutes and the seconds are dropped. For
                // example, 1 day 2 hours 30 minutes gives (24 + 2) * 60 + 30 = 1590.
                theQueryRequestData.Duration = (info.Duration.Days * 24 + info.Duration.Hours) * 60 + info.Duration.Minutes;
                theQueryRequestData.OptionJbh = info.OptionJbh;
                theQueryRequestData.OptionVideoHost = info.OptionVideoHost;
                theQueryRequestData.OptionVideoParticipants = info.OptionVideoParticipants;
                theQueryRequestData.confNumParties = info.ConfNumParties;
                theQueryRequestData.Immediately = info.Immediately;

                // The raw response is read once as a string, so it can be parsed twice against
                // different shapes without posting again.
                var dataString = service.NewPostDataToString(theQueryRequestData);

                //如果session之星出错，就会返回{ "markedResult":{ "markedStatus":2,"status":"110"} }，这样会无法解析，全部会返回null
                var responseData = service.NewPostDataToEntity<ResultWithData<ConfigDataModel>>(dataString);
                if (responseData == null)
                {
                    // The same text is parsed again as a list of RecommendedTimeItem. Its Data is
                    // handed back through obj, and "101" is returned as the error code.
                    var responseDataError = service.NewPostDataToEntity<NewBaseResultWithData<List<RecommendedTimeItem>>>(dataString);
                    obj = responseDataError.Data;
                    errorInfo = "101";
                    return false;
                }
                else
                {
                    // The server status is copied before HandleResult runs, so the caller receives
                    // it on success as well as on failure.
                    errorInfo = responseData.Status;
                    var flag = responseData.HandleResult();
                    if (flag)
                    {
                        meetingNumber = responseData.Data.MeetingNumber;
                    }
                    return flag;
                }
                
            }
        }



        /// <summary>
        /// 预约会议
        /// </summary>
        /// <param name="info">会议数据</param>
        /// <returns>是否预约成功</returns>
        public bool ConfReservation(AppointmentDetails info, ref string meetingNumber, out string errorNumber)
        {
            // Unlike the shared variant, this always sends a start time, sends IsCycle, and never
            // sends Immediately or a participant count. It uses the same minute calculation for
            // Duration.
            using (var service = new BaseService<ResultWithData<ConfigDataModel>>("appapi/confReservation"))
            {
                var theQueryRequestData = new ConfReservationModel(App.UserName, App.Password);
                theQueryRequestData.ConfName = info.ConfName;
                theQueryRequestData.HostKey = info.HostKey;
                theQueryRequestData.StartTime = info.StartTime.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss");
                theQueryRequestData.Duration = (info.Duration.Days * 24 + info.Duration.Hours) * 60 + info.Duration.Minutes;
                theQueryRequestData.OptionJbh = info.OptionJbh;
                theQueryRequestData.IsCycle = info.IsCycle;
                theQueryRequestData.OptionVideoHost = info.OptionVideoHost;
                theQueryRequestData.OptionVideoParticipants = info.OptionVideoParticipants;

                var responseData = service.NewPostData(theQueryRequestData);
                errorNumber = responseData.Status;
                var flag = responseData.HandleResult();
                if (flag)
                {
                    meetingNumber = responseData.Data.MeetingNumber;
                }
                return flag;
            }
        }

        /// <summary>
        /// 会议取消
        /// </summary>
        /// <param name="meetingNumber">会议室号</param>
        /// <returns>取消是否成功</returns>
        public string CancelConf(string meetingNumber)
        {
            // Returns the server's Status string whatever HandleResult decides, so the caller has
            // to interpret that status itself to know whether the cancel worked.
            using (var service = new BaseService<ResultWithData<DataModel>>("appapi/cancelConf"))
            {
                var theQueryRequestData = new QueryConfModel(App.UserName, App.Password);
                theQueryRequestData.MeetingNumber = meetingNumber;

                var responseData = service.NewPostData(theQueryRequestData);
                responseData.HandleResult();
                return responseData.Status;
            }
        }

        /// <summary>
        /// 根据会议号获取会议主持KEY
        /// </summary>
        /// <param name="meetingRoom"></param>
        /// <returns></returns>
        public ConfigDataModel GetConfBymeetingNumber(string meetingRoom)
        {
            // A GET lookup by meeting number. On success, StartTime is converted to local time in
            // place before the model is returned; otherwise null is returned, and StartConference
            // relies on that null.
            using (var service = new BaseService<ResultWithData<ConfigDataModel>>("appapi/getConfBymeetingNumber"))
            {
                var theQueryRequestData = new QueryConfModel(App.UserName, App.Password);
                theQueryRequestData.MeetingNumber = meetingRoom;

                var responseData = service.GetData(theQueryRequestData);
                if(responseData.HandleResult())
                {
                    responseData.Data.StartTime = responseData.Data.StartTime.ToLocalTime();
                    return responseData.Data;
                }
                else
                    return null;
                
            }
        }

        /// <summary>
        /// 根据会议号获取会议主持KEY
        /// </summary>
        /// <param name="meetingRoom"></param>
        /// <returns></returns>
        public ExclusiveConfigDataModel ExclusiveConfigDataModelGetConfBymeetingNumber(string meetingRoom)
        {
            // Calls the same endpoint, typed as ExclusiveConfigDataModel. It returns Data
            // directly, without checking HandleResult and without converting StartTime to local
            // time.
            using (var service = new BaseService<ResultWithData<ExclusiveConfigDataModel>>("appapi/getConfBymeetingNumber"))
            {
                var theQueryRequestData = new QueryConfModel(App.UserName, App.Password);
                theQueryRequestData.MeetingNumber = meetingRoom;
                var responseData = service.GetData(theQueryRequestData);
                return responseData.Data;
            }
        }
        
        /// <summary>
        /// Needs no login: the request model is built without credentials. Language is "en" for any
        /// culture starting with "en", such as "en-US", and "zh" for every other culture, such as
        /// "zh-CN" or "fr-FR". Failure throws DravaVoUIBizException with the
        /// "MeetingNumberNotExists" key instead of returning null.
        /// </summary>
        public MeetingWithoutLoginModel GetConfByMeetingNumberWithoutLogin(string meetingNumber)
        {
            using (var service = new BaseService<ResultWithData<MeetingWithoutLoginModel>>("appapi/getEmailInfoandAccountAbility"))
            {
                var theQueryRequestData = new NewQueryConfWithoutLoginModel()
                {
                    MeetingNumber = meetingNumber,
                    Language = ObleLin.Properties.Settings.Default.Culture.StartsWith("en") ? "en" : "zh"
                };

                var responseData = service.NewPostData(theQueryRequestData);
                if(responseData.HandleResult())
                {
                    return responseData.Data;
                }
                else
                {
                    throw new DravaVoUIBizException("MeetingNumberNotExists");
                }
                
            }
        }

        /// <summary>修改会议
        /// Confs the modify.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns></returns>
        public bool ConfModify(AppointmentDetails info)
        {
            // Sends the same fields as ConfReservation except IsCycle. Here the duration minutes
            // and option values are passed as strings through ToString.
            using (var service = new BaseService<ResultWithData<MeetingNumberBasicDataModel>>("appapi/confModify"))
            {
                var theQueryRequestData = new ConfModifyModel(App.UserName, App.Password);
                theQueryRequestData.MeetingNumber = info.MeetingNumber;
                theQueryRequestData.ConfName = info.ConfName;
                theQueryRequestData.HostKey = info.HostKey;
                theQueryRequestData.StartTime = info.StartTime.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss");
                theQueryRequestData.Duration = ((info.Duration.Days * 24 + info.Duration.Hours) * 60 + info.Duration.Minutes).ToString();
                theQueryRequestData.OptionJbh = info.OptionJbh.ToString();
                theQueryRequestData.OptionVideoHost = info.OptionVideoHost.ToString();
                theQueryRequestData.OptionVideoParticipants = info.OptionVideoParticipants.ToString();
                var responseData = service.NewPostData(theQueryRequestData);
                return responseData.HandleResult();
            }
        }

        /// <summary>
        /// 共享型修改会议
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns></returns>
        public bool ShareconfModify(AppointmentDetails info)
        {
            // Posts through the same ConfModifyModel as ConfModify, but sets no StartTime or
            // Duration. Only the name, host key and video/JBH options are sent.
            using (var service = new BaseService<ResultWithData<MeetingNumberBasicDataModel>>("appapi/shareconfModify"))
            {
                var theQueryRequestData = new ConfModifyModel(App.UserName, App.Password);
                theQueryRequestData.MeetingNumber = info.MeetingNumber;
                theQueryRequestData.ConfName = info.ConfName;
                theQueryRequestData.HostKey = info.HostKey;
                theQueryRequestData.OptionJbh = info.OptionJbh.ToString();
                theQueryRequestData.OptionVideoHost = info.OptionVideoHost.ToString();
                theQueryRequestData.OptionVideoParticipants = info.OptionVideoParticipants.ToString();
                var responseData = service.NewPostData(theQueryRequestData);
                return responseData.HandleResult();
            }
        }


        /// <summary>
        /// SMSs the information.
        /// </summary>
        /// <param name="meetingNum">The meeting number.</param>
        public string SMSInfo(string meetingNum,string language)
        {
            // Returns the server's SMS text with "${startTime}" replaced by a local time, or ""
            // when HandleResult fails.
            using (var service = new BaseService<ResultWithData<ContentModel>>("appapi/getSMSInfo"))
            {
                var theQueryRequestData = new QuerySMSInfoModel(App.UserName, App.Password);
                theQueryRequestData.MeetingNumber = meetingNum;
                theQueryRequestData.Language = language;

                var responseData = service.GetData(theQueryRequestData);
                if (responseData.HandleResult())
                {                    
                    return FormatEmailContent(responseData.Data.StartTime, responseData.Data.Content);
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// SMSs the information.
        /// </summary>
        /// <param name="meetingNum">The meeting number.</param>
        public bool SendMSM(string meetingNum, string language, ConfStatus confStatus, List<string> phoneNumberList)
        {
            using (var service = new BaseService<ResultWithData<ResultMessageModel>>("appapi/sendMSM"))
            {
                var theQueryRequestData = new SendSMSModel(App.UserName, App.Password);
                theQueryRequestData.Language = language;
                theQueryRequestData.MeetingNumber = meetingNum;
                // This is the local offset from UTC at the present moment, in milliseconds. For
                // example, UTC+8 gives 28,800,000 and UTC-5 gives -18,000,000. Daylight-saving
                // time is judged at the current instant, not at the meeting's start.
                theQueryRequestData.Offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMilliseconds;
                // OnHold gives template 0, and every other status gives 1.
                theQueryRequestData.MessagesType = confStatus == ConfStatus.OnHold ? 0 : 1; //如果是IsNotStarted，就是预约会议，需要选择预约会议的模板
                // Numbers are comma-joined, and an empty list sends "". A null list makes
                // string.Join throw an ArgumentNullException.
                theQueryRequestData.PhoneNumbers = string.Join(",", phoneNumberList);

                var responseData = service.NewPostData(theQueryRequestData);
                return responseData.HandleResult();
            }
        }

        /// <summary>
        /// 格式化邮件中的会议开始时间
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        private string FormatEmailContent(DateTime startTime, string content)
        {
            // The time is formatted with DateTime.ToString under the current culture. Replace
            // swaps every literal "${startTime}" occurrence, and text without the placeholder
            // comes back unchanged.
            var strStartTime = startTime.ToLocalTime();
            content = content.Replace("${startTime}", strStartTime.ToString());
            return content;
        }

        /// <summary>
        /// EMAILs the information.
        /// </summary>
        /// <param name="meetingNum">The meeting number.</param>
        public string EmailInfo(string meetingNum,string language,out string meetingUrl)
        {
            //服务器已经当前操作的时区转换为GMT
            meetingUrl = string.Empty;
            // meetingUrl is cleared before the call, so the out parameter is "" whenever the
            // request fails. The request reuses SendSMSModel without Offset or phone numbers.
            using (var service = new BaseService<ResultWithData<ContentModel>>("appapi/getEmailInfo"))
            {
                var theQueryRequestData = new SendSMSModel(App.UserName, App.Password);
                theQueryRequestData.Language = language;
                theQueryRequestData.MeetingNumber = meetingNum;

                var responseData = service.GetData(theQueryRequestData);
                if (responseData.HandleResult())
                {
                    meetingUrl = responseData.Data.JoinUrl;
                    return FormatEmailContent(responseData.Data.StartTime, responseData.Data.Content);
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// 会前呼叫更改接口
        /// </summary>
        /// <param name="meetingNumber"></param>
        public GetAccountAblityResult GetAccountAblityResult(string meetingNumber)
        {
            // Posts the meeting number and returns the account ability data, or null when
            // HandleResult fails.
            using (var service = new BaseService<ResultWithData<GetAccountAblityResult>>("appapi/getAccountAbility"))
            {
                var theQueryRequestData = new QueryConfModel(App.UserName, App.Password);
                theQueryRequestData.MeetingNumber = meetingNumber;

                var responseData = service.NewPostData(theQueryRequestData);
                if (responseData.HandleResult())
                {
                    return responseData.Data;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 配对码发送
        /// </summary>
        /// <param name="meetingNum"></param>
        /// <param name="paringCode"></param>
        public void SendMeetingParingCode(ulong meetingNum,string paringCode)
        {
            // Unlike the string meeting numbers used elsewhere, the SDK takes the meeting number
            // here as a ulong.
            Meeting.SharedInstance.SendMeetingParingCode(meetingNum, paringCode);
        }

        /// <summary>
        /// 获得模板邮件
        /// </summary>
        /// <returns></returns>
        public string GetInviteEmailTeamplate()
        {
            // Returns the SDK's invitation email body as it is.
            return Meeting.SharedInstance.GetInviteEmailTeamplate();
        }

        /// <summary>
        /// 获得模板邮件
        /// </summary>
        /// <returns></returns>
        public string GetInviteEmailTitle()
        {
            // Returns the SDK's invitation email subject as it is.
            return Meeting.SharedInstance.GetInviteEmailTitle();
        }

        /// <summary>
        /// 向用户发送呼叫通知，是否接受并加入会议。
        /// 如果用户没有互相视频SDK的相关客户端，是无法收到此呼叫通知的。
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="phoneNumber"></param>
        /// <param name="name"></param>
        public void InviteCallOutUser(string countryCode, string phoneNumber, string name)
        {
            // Passes the country code, phone number and display name to the SDK without checking
            // them.
            Meeting.SharedInstance.InviteCallOutUser(countryCode, phoneNumber, name);
        }

        /// <summary>
        /// 开始外呼后取消操作，建议在通知用户"邀请已取消"后调用。
        /// </summary>
        public void CancelCallOut()
        {
            // Forwards the cancel request to the SDK; it takes no parameters, so it targets
            // whatever call-out the SDK has in progress.
            Meeting.SharedInstance.CancelCallOut();
        }

        /// <summary>
        /// 点击"呼叫我"，向用户发送呼叫通知。
        /// 仅限于SDK客户端开会。
        /// </summary>
        /// <param name="countryCode"></param>
        /// <param name="phoneNumber"></param>
        public void CallMe(string countryCode, string phoneNumber)
        {
            // Passes the country code and phone number to the SDK without checking them.
            Meeting.SharedInstance.CallMe(countryCode, phoneNumber);
        }

        /// <summary>
        /// 外呼过程中取消会议，如用户连接Room或H323设备
        /// 建议在"连接"时调用此方法。
        /// </summary>
        public void Hangup()
        {
            // Forwards the hang-up to the SDK; nothing is returned to the caller.
            Meeting.SharedInstance.Hangup();
        }

        /// <summary>
        /// 向Room或者H323设备发起呼叫通知，邀请并自动连入会议。
        /// 当收到"连接中"回调时，建议显示"取消"按钮，点击则调用CancelCallOutH323方法。
        /// </summary>
        /// <param name="IPOrE164num"></param>
        public void CallOutH323(string IPOrE164num, int type)
        {
            // The SDK receives a fixed "ID_H323_INVITE" string, the caller's address, null for the
            // third argument, and the caller's type value.
            Meeting.SharedInstance.CallOutH323("ID_H323_INVITE", IPOrE164num, null, type);
        }

        /// <summary>
        /// 开始外呼后取消操作，建议在通知用户"邀请已取消"后调用。
        /// </summary>
        public void CancelCallOutH323()
        {
            // Forwards the cancel to the SDK; it takes no parameters, so it targets whatever H323
            // call-out the SDK has in progress.
            Meeting.SharedInstance.CancelCallOutH323();
        }

        /// <summary>
        /// 获取可用的H323设备ip地址或e.164号码列表。
        /// 使用前提：
        /// 当前用户和可连入会议的H323设备是在同一企业。
        /// 登录Web预约会议时会将该企业下所有的H323设备作为参会人显示。
        /// 其中，用户可以通过修改参会人的Address(包括ip地址和E.164号)，连入会议。
        /// </summary>
        /// 返回H323设备ip地址或e.164号码列表。
        /// <returns>返回的列表示例：
        /// (a) 如果地址以ip返回，参考返回内容：
        /// "10.2.66.30",
        /// "10.201.202.36",
        /// "10.201.202.37",
        /// "10.200.13.52",
        /// "10.2.2.4"
        /// (b) 如果地址以e.164号返回，参考返回内容：
        /// "200101008002"
        /// </returns>
        public List<string> GetH323Address()
        {
            // Returns the SDK's list as it is, without filtering or copying it here.
            return Meeting.SharedInstance.GetH323Address();
        }

        /// <summary>
        /// 获取Address对应的密码：（该方法可以等"加入会议"成功后调用）
        /// Address为当前用户可连入的H323设备的ip地址或e.164号码。
        /// 1. 密码保护
        /// 如果H323设备地址已进行密码保护，可以调用本方法获取Address对应的密码。
        /// 2. 密码数量
        /// 返回的密码中仅会有一条密码符合Address，目前无法区分是哪一条。
        /// 如果与H323连接有问题，可以返回不同的密码进行尝试。
        /// 3. 密钥对应
        /// 返回密码仅对通过SDK直接连入会议的H323设备有效。
        /// 如果H323设备是通过Room支持这一功能，不建议使用本方法获取密码。
        /// </summary>
        /// <returns></returns>
        public string GetH323Password()
        {
            // Returns the SDK's password string unchanged.
            return Meeting.SharedInstance.GetH323Password();
        }
                
    }
}
