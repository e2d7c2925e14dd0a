// Stand-in for the meeting backend at APIBaseUrl, which can't be had here. It serves the
// appapi/... endpoints that ConferenceService, LoginService and AccountService call, on
// 127.0.0.1 and the port given as first argument, from an in-memory store seeded from seed.json.
// Requests come as the client's BaseService sends them: GET queries and JSON bodies with
// camelCase names. Every answer is {status, message, data}; "100" is success.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using ObleLin.Models.Request;
using ObleLin.Models.Response;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ObleLinServer
{
    public class Account
    {
        public string LoginName, Password, NickName, UserId, PmiId, ImgFile;
        public bool IsShareUser, IsSupportCreateNewUser, Expired, Pstn, Im;
        public int? PersonalRoom;
    }

    public class Room
    {
        public int RoomId, RoomParties;
        public string RoomName, Owner;
        public ShareFlagType ShareFlag;
    }

    public class Conference
    {
        public string MeetingNumber, ConfName, Owner, HostKey;
        public int RoomId, Duration, ConfType = 1, OptionJbh, OptionVideoHost = 2, OptionVideoParticipants = 2, ConfNumParties;
        public bool IsCycle;
        public DateTime? StartTime;

        public bool Overlaps(int roomId, DateTime start, int duration)
        {
            return RoomId == roomId && StartTime.HasValue
                && StartTime.Value < start.AddMinutes(duration) && start < StartTime.Value.AddMinutes(Duration);
        }
    }

    public class SeedData
    {
        public Dictionary<string, List<string>> AuthKeys;
        public long NextMeetingNumber;
        public List<Account> Accounts;
        public List<Room> Rooms;
        public List<Conference> Conferences;
        public Dictionary<string, Dictionary<string, string>> Texts;
    }

    public class Backend : IDisposable
    {
        static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            DateTimeZoneHandling = DateTimeZoneHandling.Utc
        };
        static readonly string[] TimeFormats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm" };

        readonly HttpListener listener = new HttpListener();
        readonly SeedData data;
        string baseUrl;

        /// <summary>
        /// Every SMS sent by appapi/sendMSM, as "number: text".
        /// </summary>
        public readonly List<string> Outbox = new List<string>();

        public Backend(string seedFile)
        {
            data = JsonConvert.DeserializeObject<SeedData>(File.ReadAllText(seedFile));
        }

        public void Start(int port)
        {
            baseUrl = string.Format("http://127.0.0.1:{0}/", port);
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                int code = 200;
                object answer;
                try
                {
                    lock (data)
                        answer = Handle(context.Request.Url.AbsolutePath.Trim('/'), ReadRequest(context.Request));
                    if (answer == null) code = 404;
                }
                catch (Exception error)
                {
                    code = 500;
                    answer = error.Message;
                }
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer, JsonSettings));
                context.Response.StatusCode = code;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static JObject ReadRequest(HttpListenerRequest request)
        {
            if (request.HttpMethod == "GET")
            {
                var query = new JObject();
                foreach (string key in request.QueryString)
                    if (key != null) query[key] = request.QueryString[key];
                return query;
            }
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                var body = reader.ReadToEnd();
                return string.IsNullOrEmpty(body) ? new JObject() : JObject.Parse(body);
            }
        }

        object Handle(string path, JObject q)
        {
            switch (path)
            {
                case "appapi/login": return Login(q);
                case "appapi/authlogin": return AuthLogin(q);
                case "appapi/getEmailInfoandAccountAbility": return MeetingWithoutLogin(q);
            }
            var account = Authenticate(q);
            if (account == null) return Result("102", "invalid token");
            switch (path)
            {
                case "appapi/getConfBymeetingNumber": return WithConference(q, conf => Ok(ConfigData(conf)));
                case "appapi/getConfsByLoginNameAndTime": return ConfsOfAccount(account, q);
                case "appapi/getConfsByRoomId": return ConfsOfRoom(account, q);
                case "appapi/getRoomsAndConfs": return RoomsAndConfs(account, q);
                case "appapi/getRoomNumParties": return Ok(new RoomNumParties { NumParties = SharedRooms().Select(r => r.RoomParties).Distinct().OrderBy(n => n).ToList() });
                case "appapi/creatRoom": return CreateRoom(account, q);
                case "appapi/confReservation": return ConfReservation(account, q);
                case "appapi/shareUserconfReservation": return ShareUserConfReservation(account, q);
                case "appapi/confModify":
                case "appapi/shareconfModify": return OwnConference(account, q, conf => Modify(conf, q));
                case "appapi/zsconfModify": return OwnConference(account, q, conf => ModifyRoomMeeting(conf, q));
                case "appapi/cancelConf": return OwnConference(account, q, Cancel);
                case "appapi/getSMSInfo": return WithConference(q, conf => Ok(Content(conf, q, "sms")));
                case "appapi/getEmailInfo": return WithConference(q, conf => Ok(Content(conf, q, "email")));
                case "appapi/sendMSM": return WithConference(q, conf => SendSms(conf, q));
                case "appapi/getAccountAbility": return WithConference(q, conf => Ok(new GetAccountAblityResult { Pstn = Owner(conf).Pstn, Im = Owner(conf).Im }));
            }
            return null;
        }

        #region requests and answers

        static string Str(JObject q, string name)
        {
            var value = q.GetValue(name, StringComparison.OrdinalIgnoreCase);
            return value == null || value.Type == JTokenType.Null ? null : value.ToString();
        }

        static int Int(JObject q, string name)
        {
            int value;
            return int.TryParse(Str(q, name), out value) ? value : 0;
        }

        static DateTime? Time(JObject q, string name)
        {
            DateTime value;
            return DateTime.TryParseExact(Str(q, name), TimeFormats, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out value) ? value : (DateTime?)null;
        }

        static object Result(string status, string message)
        {
            return new SimpleResult { Status = status, Message = message };
        }

        static object Ok(object value)
        {
            return new { status = "100", message = SuccessMessage, data = value };
        }

        const string SuccessMessage = "success";

        #endregion

        #region accounts

        Account Authenticate(JObject q)
        {
            var account = data.Accounts.FirstOrDefault(a => a.LoginName == Str(q, "loginName"));
            if (account == null || account.Expired) return null;
            var expected = BaseTokenDataModel.MD5Hash(string.Format("{0}|{1}|{2}", account.LoginName, account.Password, Str(q, "timeStamp")));
            return expected == Str(q, "token") ? account : null;
        }

        bool MeetingTokenValid(string path, JObject q)
        {
            return data.AuthKeys[path].Any(key => BaseTokenDataModel.MD5Hash(
                string.Format("{0}|{1}|{2}", Str(q, "meetingNumber"), key, Str(q, "timeStamp"))) == Str(q, "token"));
        }

        object Login(JObject q)
        {
            var account = data.Accounts.FirstOrDefault(a => a.LoginName == Str(q, "loginName"));
            if (account == null || account.Password != Str(q, "loginPass"))
                return Result("101", "wrong account or password");
            if (account.Expired)
                return Result("301", "account expired");
            var room = data.Rooms.FirstOrDefault(r => r.RoomId == account.PersonalRoom);
            return Ok(new LoginDataModel
            {
                LoginName = account.LoginName,
                NickName = account.NickName,
                IsShareUser = account.IsShareUser,
                IsSupportCreateNewUser = account.IsSupportCreateNewUser,
                PersonalRoom = account.PersonalRoom?.ToString(),
                NumParties = room?.RoomParties,
                UserId = account.UserId,
                Token = SdkToken(account.UserId, account.LoginName),
                PmiId = account.PmiId,
                ImgFile = account.ImgFile
            });
        }

        object AuthLogin(JObject q)
        {
            if (!MeetingTokenValid("appapi/authlogin", q)) return Result("102", "invalid token");
            return WithConference(q, conf => Ok(new LoginDataModel
            {
                LoginName = "sw" + conf.MeetingNumber,
                IsShareUser = true,
                UserId = "sw" + conf.MeetingNumber,
                Token = SdkToken("sw" + conf.MeetingNumber, conf.MeetingNumber)
            }));
        }

        Account Owner(Conference conf)
        {
            return data.Accounts.First(a => a.LoginName == conf.Owner);
        }

        static string SdkToken(string userId, string scope)
        {
            return BaseTokenDataModel.MD5Hash(userId + "|" + scope);
        }

        #endregion

        #region conferences

        object WithConference(JObject q, Func<Conference, object> action)
        {
            var conf = data.Conferences.FirstOrDefault(c => c.MeetingNumber == Str(q, "meetingNumber"));
            return conf == null ? Result("104", "meeting not found") : action(conf);
        }

        object OwnConference(Account account, JObject q, Func<Conference, object> action)
        {
            return WithConference(q, conf => conf.Owner != account.LoginName ? Result("105", "not the owner") : action(conf));
        }

        ConfigDataModel ConfigData(Conference conf)
        {
            var owner = Owner(conf);
            return new ConfigDataModel
            {
                MeetingNumber = conf.MeetingNumber,
                MeetingName = conf.ConfName,
                HostName = owner.NickName,
                HostKey = conf.HostKey,
                OptionJbh = (OptionJbhStatus)conf.OptionJbh,
                optionVideoHost = (OptionVideoHostStatus)conf.OptionVideoHost,
                optionVideoParticipants = (OptionVideoParticipantsStatus)conf.OptionVideoParticipants,
                OptionStartType = OptionStartType.Open,
                StartTime = conf.StartTime ?? DateTime.MinValue,
                Duration = conf.Duration,
                ConfStatus = Status(conf),
                ConfNumParties = conf.ConfNumParties,
                UserId = owner.UserId,
                Token = SdkToken(owner.UserId, conf.MeetingNumber),
                ConfType = conf.ConfType
            };
        }

        static ConfStatus Status(Conference conf)
        {
            var now = DateTime.UtcNow;
            return conf.StartTime <= now && now < conf.StartTime.Value.AddMinutes(conf.Duration) ? ConfStatus.Progressing : ConfStatus.Success;
        }

        IEnumerable<Conference> InWindow(JObject q, Func<Conference, bool> which)
        {
            var start = Time(q, "startTime") ?? DateTime.MinValue;
            var end = Time(q, "endTime") ?? DateTime.MaxValue;
            return data.Conferences.Where(c => which(c) && c.StartTime >= start && c.StartTime <= end).OrderBy(c => c.StartTime);
        }

        T Basic<T>(Conference conf, Account account) where T : MeetingBasicDataModel, new()
        {
            return new T
            {
                ConfName = conf.ConfName,
                HostName = Owner(conf).NickName,
                StartTime = conf.StartTime.Value,
                Duration = conf.Duration,
                IsMe = conf.Owner == account.LoginName
            };
        }

        object ConfsOfAccount(Account account, JObject q)
        {
            return Ok(InWindow(q, c => c.Owner == account.LoginName).Select(conf =>
            {
                var meeting = Basic<MeetingDataModel>(conf, account);
                meeting.MeetingNumber = conf.MeetingNumber;
                meeting.ConfStatus = Status(conf);
                meeting.ConfType = conf.ConfType;
                meeting.TUserID = account.UserId;
                meeting.TToken = SdkToken(account.UserId, conf.MeetingNumber);
                return meeting;
            }).ToList());
        }

        object ConfsOfRoom(Account account, JObject q)
        {
            var room = data.Rooms.FirstOrDefault(r => r.RoomId == Int(q, "roomId"));
            if (room == null) return Result("104", "room not found");
            return Ok(new RoomMeetingListDataModel
            {
                Room = new RoomBasicDataModel { RoomId = room.RoomId, RoomName = room.RoomName, RoomParties = room.RoomParties, ShareFlag = room.ShareFlag },
                Confs = RoomConfs(room, account, q)
            });
        }

        List<MeetingBasicDataModel> RoomConfs(Room room, Account account, JObject q)
        {
            return InWindow(q, c => c.RoomId == room.RoomId).Select(c => Basic<MeetingBasicDataModel>(c, account)).ToList();
        }

        IEnumerable<Room> SharedRooms()
        {
            return data.Rooms.Where(r => r.ShareFlag == ShareFlagType.ShareRoom).OrderBy(r => r.RoomParties).ThenBy(r => r.RoomId);
        }

        bool IsFree(int roomId, DateTime start, int duration, Conference except = null)
        {
            return !data.Conferences.Any(c => c != except && c.Overlaps(roomId, start, duration));
        }

        object RoomsAndConfs(Account account, JObject q)
        {
            var rooms = SharedRooms().Where(r => r.RoomParties >= Int(q, "numberParticipant"));
            var expected = Time(q, "expectedTime");
            if (expected.HasValue)
                rooms = rooms.Where(r => IsFree(r.RoomId, expected.Value, Int(q, "duration")));
            var all = rooms.ToList();
            var pageSize = Int(q, "pageSize") > 0 ? Int(q, "pageSize") : 10;
            var pageNo = Math.Max(1, Int(q, "pageNo"));
            var page = all.Skip((pageNo - 1) * pageSize).Take(pageSize).Select(room => new RoomBasicMeetingListDataModel
            {
                RoomId = room.RoomId,
                RoomName = room.RoomName,
                RoomParties = room.RoomParties,
                ShareFlag = room.ShareFlag,
                Confs = RoomConfs(room, account, q)
            }).ToList();
            return new
            {
                status = "100",
                message = SuccessMessage,
                data = page,
                totalNumber = all.Count,
                totalPage = (all.Count + pageSize - 1) / pageSize,
                currentPage = pageNo,
                pageSize
            };
        }

        object CreateRoom(Account account, JObject q)
        {
            if (Int(q, "roomParties") <= 0) return Result("103", "invalid capacity");
            var room = new Room
            {
                RoomId = data.Rooms.Max(r => r.RoomId) + 1,
                RoomName = account.NickName,
                RoomParties = Int(q, "roomParties"),
                ShareFlag = ShareFlagType.PrivateRoom,
                Owner = account.LoginName
            };
            data.Rooms.Add(room);
            if (!account.PersonalRoom.HasValue) account.PersonalRoom = room.RoomId;
            return Ok(new RoomLightBasicDataModel { RoomId = room.RoomId });
        }

        Conference Book(Account account, Room room, JObject q, DateTime start, int duration)
        {
            var conf = new Conference
            {
                MeetingNumber = (data.NextMeetingNumber++).ToString(),
                ConfName = Str(q, "confName"),
                Owner = account.LoginName,
                HostKey = Str(q, "hostKey"),
                RoomId = room.RoomId,
                StartTime = start,
                Duration = duration,
                OptionJbh = Int(q, "optionJbh"),
                OptionVideoHost = Int(q, "optionVideoHost"),
                OptionVideoParticipants = Int(q, "optionVideoParticipants"),
                ConfNumParties = Int(q, "confNumParties") > 0 ? Int(q, "confNumParties") : room.RoomParties,
                IsCycle = Str(q, "isCycle") == "True"
            };
            data.Conferences.Add(conf);
            return conf;
        }

        object ConfReservation(Account account, JObject q)
        {
            var room = data.Rooms.FirstOrDefault(r => r.RoomId == account.PersonalRoom);
            if (room == null) return Result("105", "no exclusive room");
            var start = Time(q, "startTime");
            var duration = Int(q, "duration");
            if (!start.HasValue || duration <= 0) return Result("103", "invalid time");
            if (!IsFree(room.RoomId, start.Value, duration)) return Result("303", "the room is booked at that time");
            return Ok(ConfigData(Book(account, room, q, start.Value, duration)));
        }

        /// <summary>
        /// Books the smallest shared room that seats the participants and is free. When none is,
        /// the answer holds up to three later start times at which one of them is free.
        /// </summary>
        object ShareUserConfReservation(Account account, JObject q)
        {
            var now = DateTime.UtcNow;
            var start = Int(q, "immediately") == 1 ? now.AddTicks(-(now.Ticks % TimeSpan.TicksPerMinute)) : Time(q, "startTime");
            var duration = Int(q, "duration");
            if (!start.HasValue || duration <= 0) return Result("103", "invalid time");
            var rooms = SharedRooms().Where(r => r.RoomParties >= Int(q, "confNumParties")).ToList();
            var room = rooms.FirstOrDefault(r => IsFree(r.RoomId, start.Value, duration));
            if (room != null)
                return Ok(ConfigData(Book(account, room, q, start.Value, duration)));
            var free = Enumerable.Range(1, 96).Select(step => start.Value.AddMinutes(15 * step))
                .Where(slot => rooms.Any(r => IsFree(r.RoomId, slot, duration))).Take(3)
                .Select(slot => new RecommendedTimeItem { StartTime = slot, EndTime = slot.AddMinutes(duration), Duration = duration });
            return new { status = "303", message = "no room is free at that time", data = free.ToList() };
        }

        object Modify(Conference conf, JObject q)
        {
            var start = Time(q, "startTime") ?? conf.StartTime;
            var duration = Int(q, "duration") > 0 ? Int(q, "duration") : conf.Duration;
            if (start.HasValue && !IsFree(conf.RoomId, start.Value, duration, conf))
                return Result("303", "the room is booked at that time");
            conf.StartTime = start;
            conf.Duration = duration;
            conf.ConfName = Str(q, "confName") ?? conf.ConfName;
            conf.HostKey = Str(q, "hostKey");
            conf.OptionJbh = Int(q, "optionJbh");
            conf.OptionVideoHost = Int(q, "optionVideoHost");
            conf.OptionVideoParticipants = Int(q, "optionVideoParticipants");
            return Ok(new MeetingNumberBasicDataModel { MeetingNumber = conf.MeetingNumber });
        }

        object ModifyRoomMeeting(Conference conf, JObject q)
        {
            conf.OptionJbh = Str(q, "optionJbh") == "True" ? 1 : 0;
            conf.OptionVideoHost = Str(q, "optionVideoHost") == "True" ? 1 : 2;
            conf.OptionVideoParticipants = Str(q, "optionVideoParticipants") == "True" ? 1 : 2;
            conf.HostKey = Str(q, "hostKey");
            return Result("100", SuccessMessage);
        }

        object Cancel(Conference conf)
        {
            if (conf.ConfType == 2) return Result("105", "the exclusive room's meeting can't be cancelled");
            data.Conferences.Remove(conf);
            return Result("100", SuccessMessage);
        }

        #endregion

        #region invitations

        string Text(Conference conf, JObject q, string kind)
        {
            var language = (Str(q, "language") ?? "").StartsWith("en") ? "en" : "zh";
            return data.Texts[language][kind]
                .Replace("{confName}", conf.ConfName)
                .Replace("{meetingNumber}", conf.MeetingNumber)
                .Replace("{duration}", conf.Duration.ToString())
                .Replace("{joinUrl}", JoinUrl(conf));
        }

        string JoinUrl(Conference conf)
        {
            return baseUrl + "j/" + conf.MeetingNumber;
        }

        ContentModel Content(Conference conf, JObject q, string kind)
        {
            return new ContentModel { StartTime = conf.StartTime ?? DateTime.UtcNow, Content = Text(conf, q, kind), JoinUrl = JoinUrl(conf) };
        }

        /// <summary>
        /// Sends the booking text (type 0) or the started text (type 1) to each number, with the
        /// start time shown in the receiver's time: UTC plus the offset in milliseconds.
        /// </summary>
        object SendSms(Conference conf, JObject q)
        {
            var numbers = (Str(q, "phoneNumbers") ?? "").Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToList();
            if (numbers.Count == 0 || numbers.Any(n => !n.TrimStart('+').All(char.IsDigit)))
                return Result("103", "invalid phone numbers");
            double offset;
            double.TryParse(Str(q, "offset"), NumberStyles.Float, CultureInfo.InvariantCulture, out offset);
            var startTime = (conf.StartTime ?? DateTime.UtcNow).AddMilliseconds(offset).ToString("yyyy-MM-dd HH:mm");
            var text = Text(conf, q, Int(q, "messagesType") == 0 ? "sms" : "smsStarted").Replace("${startTime}", startTime);
            Outbox.AddRange(numbers.Select(n => n + ": " + text));
            return Ok(new ResultMessageModel { ResultMessage = numbers.Count + " sent" });
        }

        object MeetingWithoutLogin(JObject q)
        {
            if (!MeetingTokenValid("appapi/getEmailInfoandAccountAbility", q)) return Result("102", "invalid token");
            return WithConference(q, conf => Ok(new MeetingWithoutLoginModel
            {
                StartTime = conf.StartTime,
                Content = Text(conf, q, "email"),
                Pstn = Owner(conf).Pstn,
                Im = Owner(conf).Im,
                JoinUrl = JoinUrl(conf),
                ConfName = conf.ConfName,
                Password = conf.HostKey,
                Duration = conf.Duration
            }));
        }

        #endregion
    }

    public static class Program
    {
        /// <summary>
        /// ObleLinServer.exe PORT [SEED_FILE]: serves until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            var seed = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var backend = new Backend(seed);
            backend.Start(int.Parse(args[0]));
            Console.WriteLine("ObleLin backend stand-in on http://127.0.0.1:{0}/", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
