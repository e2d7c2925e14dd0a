/*
 * Tests program services that need no WPF: records found on disk, meeting-ID history, time-zone
 * names, meeting text helpers, counting wrong logins, and login against a Backend server. RunId is
 * a tick count taken once per run and tags the folders, IDs and account names the tests create, so
 * entries left by earlier runs do not match. Login and proxy checks run inside ConfiguredDomain
 * instances, so LoginService reads an APIBaseUrl set for the test and the ProxyModel it sets stays
 * in that domain.
 */
using System;
using System.IO;
using System.Linq;
using ObleLin.Models.Response;
using ObleLin.Service;
using ObleLin.ServiceLogic;
using ObleLin.Tests.Helpers;
using ObleLinServer;
using Xunit;

namespace ObleLin.Tests
{
    /// <summary>
    /// The program's jobs that touch no WPF type.
    /// </summary>
    public class ProgramTests
    {
        static readonly string RunId = DateTime.UtcNow.Ticks.ToString();

        [Fact]
        public void RecordsAreTheFoldersTheSdkRecordsIntoAndCanBeDeleted()
        {
            // The folder name holds a time, the meeting name and then the meeting ID;
            // GetAllRecords must turn it back into MeetingId equal to RunId and the name in
            // between, with RecordTime left null.
            var folder = Path.Combine(BizVCInitTask.AppPath, "RecordFiles", "2026-12-14 10.00.00 Weekly sync " + RunId);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "meetingrec_0.mp4"), "video");
            var service = new RecordService();

            var record = service.GetAllRecords().Single(r => r.MeetingId == RunId);
            Assert.Equal("Weekly sync", record.RecordName.Trim());
            Assert.Equal(folder, record.RecordPath);
            Assert.Null(record.RecordTime);

            service.DeleteRecord(folder);
            Assert.False(Directory.Exists(folder));
            Assert.DoesNotContain(service.GetAllRecords(), r => r.MeetingId == RunId);
            // Deleting a folder that is already gone must not throw.
            service.DeleteRecord(folder);
        }

        [Fact]
        public void MeetingHistoryKeepsTheTenNewestFirstAndFiltersByPrefix()
        {
            // Eleven IDs, RunId followed by 00 to 10, are saved oldest first; history keeps the
            // ten newest, newest first, so the first ID falls out.
            var ids = Enumerable.Range(0, 11).Select(i => RunId + i.ToString("00")).ToList();
            ids.ForEach(ConferenceService.SaveHistoryMeetingID);
            var service = new ConferenceService();

            Assert.Equal(ids.Skip(1).Reverse(), service.GetHistoryConferenceIDs(RunId));
            Assert.Equal(ids[10], service.GetLastSuccessStoredConferenceID());

            // Saving an ID already in history moves it to the front without a duplicate, so the
            // count stays 10.
            ConferenceService.SaveHistoryMeetingID(ids[5]);
            var history = service.GetHistoryConferenceIDs(RunId);
            Assert.Equal(10, history.Count);
            Assert.Equal(ids[5], history[0]);
            // The argument filters by prefix, so RunId plus "10" matches only the last ID.
            Assert.Equal(new[] { ids[10] }, service.GetHistoryConferenceIDs(RunId + "10"));
        }

        [Fact]
        public void TimeZonesAreNamedByStandardNameAndOffset()
        {
            var zones = new ConferenceService().GetSystemTimeZones();
            var zone = TimeZoneInfo.GetSystemTimeZones().First();

            // One entry per distinct zone id; each name starts with the zone's standard name and a
            // space, and if it holds a ")" it ends with one.
            Assert.Equal(TimeZoneInfo.GetSystemTimeZones().Select(z => z.Id).Distinct().Count(), zones.Count);
            Assert.StartsWith(zone.StandardName + " ", zones[zone.Id]);
            Assert.True(zones[zone.Id].IndexOf(')') < 0 || zones[zone.Id].EndsWith(")"));
        }

        [Fact]
        public void MeetingTextsGetTheirStartTimeAndLoseTheJoinUrlLine()
        {
            var start = new DateTime(2026, 12, 15, 9, 0, 0, DateTimeKind.Utc);

            // ${startTime} becomes the local time by default, and the time as given when the third
            // argument is false.
            Assert.Equal("at " + start.ToLocalTime(), DravaVoUtil.FormatMeetingContentByLocalTime("at ${startTime}", start));
            Assert.Equal("at " + start, DravaVoUtil.FormatMeetingContentByLocalTime("at ${startTime}", start, false));
            // The join line and the blank line before it are removed; a null second argument is
            // allowed.
            Assert.Equal("Invited\nStart: 9:00", DravaVoUtil.RemoveJoinUrl("Invited\nStart: 9:00\n\nJoin: http://127.0.0.1/j/1", null));
        }

        [Fact]
        public void TheThirdWrongLoginOfAnAccountAsksForTheAlert()
        {
            var manager = new AccountManager();

            // Wrong logins are counted per account, so the third one for the same account returns
            // false even with another account in between.
            Assert.True(manager.AddAccount("a" + RunId));
            Assert.True(manager.AddAccount("a" + RunId));
            Assert.True(manager.AddAccount("b" + RunId));
            Assert.False(manager.AddAccount("a" + RunId));
        }

        public class LoginProbe : MarshalByRefObject
        {
            public string LoginByMeetingNumber(string meetingNumber)
            {
                LoginDataModel loginData;
                // Returns the login name on success and null on failure, as plain values that can
                // cross the domain boundary.
                return new LoginService().LoginByMeetingNumber(meetingNumber, out loginData) ? loginData.LoginName : null;
            }

            public bool TestProxySettings(string proxyUrl)
            {
                // A null URL clears the proxy; otherwise the proxy's host and port are taken from
                // the URL.
                ProxyModel.Instance = proxyUrl == null ? null : new ProxyModel
                {
                    UseProxy = true,
                    UrlAddress = new Uri(proxyUrl).Host,
                    UrlPort = new Uri(proxyUrl).Port.ToString()
                };
                return new LoginService().TestProxySettings();
            }
        }

        [Fact]
        public void LoginByMeetingNumberAndTheProxyTestAgainstTheBackend()
        {
            var port = FakeBackend.FreePort();
            using (var backend = new Backend(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json")))
            using (var domain = new ConfiguredDomain("APIBaseUrl", "127.0.0.1:" + port))
            {
                backend.Start(port);
                var probe = domain.Create<LoginProbe>();

                // The seeded meeting number logs in and gives its login name, an unknown number
                // gives null, and with no proxy set the proxy test passes.
                Assert.Equal("sw55500011122", probe.LoginByMeetingNumber("55500011122"));
                Assert.Null(probe.LoginByMeetingNumber("1"));
                Assert.True(probe.TestProxySettings(null));
            }
        }

        /// <summary>
        /// The proxy answers every request with 407, and TestProxySettings must report false rather
        /// than throw.
        /// </summary>
        [Fact]
        public void TheProxyTestFailsWhenTheProxyRefusesItsLogin()
        {
            // Loopback requests bypass a proxy, so the backend is named by a host only the proxy sees.
            using (var proxy = new RefusingProxy())
            using (var domain = new ConfiguredDomain("APIBaseUrl", "http://backend.invalid"))
                Assert.False(domain.Create<LoginProbe>().TestProxySettings(proxy.Url));
        }
    }
}
