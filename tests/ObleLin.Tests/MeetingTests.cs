/*
 * Exercises the shared Meeting instance of the meeting SDK wrapper and the static callbacks on
 * NewLibsHelper. Before each test, the constructor releases the instance and initializes it again
 * with callbacks that append meeting-end flags and authentication results to per-test lists, so
 * every test starts with one recorded authentication. SDK events are produced by calling the
 * NewLibsHelper callbacks directly. The failed authentication runs in a ConfiguredDomain whose key
 * setting is empty, apart from this domain's instance.
 */
using System.Collections.Generic;
using ObleLin.Service;
using ObleLin.Tests.Helpers;
using Xunit;
using ZOOM_SDK_DOTNET_WRAP;

namespace ObleLin.Tests
{
    /// <summary>
    /// Meeting through NewLibsHelper and the stand-in of the meeting SDK.
    /// </summary>
    public class MeetingTests
    {
        readonly List<int> authResults = new List<int>();
        readonly List<bool> meetingEnds = new List<bool>();
        readonly Meeting meeting = Meeting.SharedInstance;

        public MeetingTests()
        {
            // SharedInstance outlives each test, so it is released first to make Initialize start
            // from scratch.
            meeting.ReleaseSDK();
            meeting.Initialize("en-us", end => meetingEnds.Add(end), ret => authResults.Add(ret));
        }

        [Fact]
        public void InitializeAuthenticatesWithTheConfiguredKey()
        {
            Assert.True(meeting.Initialized);
            // Exactly one authentication, reporting 0, came from the constructor's Initialize.
            Assert.Equal(new[] { 0 }, authResults);
        }

        /// <summary>
        /// Runs in the configured domain, where SharedInstance is a separate object that reads that
        /// domain's empty key.
        /// </summary>
        public class AuthProbe : System.MarshalByRefObject
        {
            public int[] Initialize()
            {
                var results = new List<int>();
                Meeting.SharedInstance.Initialize("en-us", null, results.Add);
                return results.ToArray();
            }
        }

        [Fact]
        public void AFailedAuthenticationIsReportedToo()
        {
            // An empty kSDKKey makes the authentication callback report AUTHRET_KEYORSECRETEMPTY.
            using (var domain = new ConfiguredDomain("kSDKKey", ""))
                Assert.Equal(new[] { (int)AuthResult.AUTHRET_KEYORSECRETEMPTY }, domain.Create<AuthProbe>().Initialize());
        }

        [Fact]
        public void StartAndJoinSucceedOrEndInTheSdkCode()
        {
            meeting.StartMeeting("user", "Alice", "token", "123456", "");
            meeting.JoinMeeting("Bob", "123456", "", "");
            meeting.JoinMeeting("Carol", "123456", "", "", "pw42");
            // The invite text reflects the last join: name, meeting number and password separated
            // by spaces.
            Assert.Equal("Carol 123456 pw42", meeting.GetInviteEmailTeamplate());

            // A refusal surfaces as DravaVoSDKException whose message is the SDKError code in
            // decimal; meeting number "0" and an empty name both give SDKERR_INVALID_PARAMETER.
            var refused = Assert.Throws<DravaVoSDKException>(() => meeting.StartMeeting("user", "Alice", "token", "0", ""));
            Assert.Equal(((int)SDKError.SDKERR_INVALID_PARAMETER).ToString(), refused.Message);
            refused = Assert.Throws<DravaVoSDKException>(() => meeting.JoinMeeting("", "123456", "", ""));
            Assert.Equal(((int)SDKError.SDKERR_INVALID_PARAMETER).ToString(), refused.Message);
        }

        [Fact]
        public void MeetingStatusReachesTheEndCallbackAsNormalOrNot()
        {
            meeting.JoinMeeting("Bob", "123456", "", "");
            // ENDED reaches the end callback as true, DISCONNECTING and FAILED as false, in the
            // order they are raised.
            NewLibsHelper.onMeetingStatusChanged(MeetingStatus.MEETING_STATUS_ENDED, 0);
            NewLibsHelper.onMeetingStatusChanged(MeetingStatus.MEETING_STATUS_DISCONNECTING, 0);
            NewLibsHelper.onMeetingStatusChanged(MeetingStatus.MEETING_STATUS_FAILED, 0);

            Assert.Equal(new[] { true, false, false }, meetingEnds);
        }

        [Fact]
        public unsafe void AnInviteButtonClickReachesTheProgramAndIsMarkedHandled()
        {
            var clicks = 0;
            NewLibsHelper.SetOnInviteBtnClickedFunc(() => clicks++);
            bool handled = false;

            // The handled flag is passed by pointer, as the callback's signature requires, hence
            // the unsafe method.
            NewLibsHelper.onInviteBtnClicked(&handled);

            Assert.Equal(1, clicks);
            Assert.True(handled);
        }

        [Fact]
        public void H323AddressesLeaveOutEmptyEntries()
        {
            // The instance is shared across tests, so earlier call-outs are cancelled first.
            meeting.CancelCallOutH323();
            meeting.CallOutH323("room", "10.0.0.1", null, 1);
            meeting.CallOutH323("sip", "", "200101008002", 2);

            // Each call-out contributes only its non-empty address argument, in call order; the
            // null and empty arguments are left out.
            Assert.Equal(new[] { "10.0.0.1", "200101008002" }, meeting.GetH323Address());
        }

        [Fact]
        public void ReleaseSdkMakesTheNextCallInitializeAgain()
        {
            // After release, Initialized is false, and the next call such as GetH323Password
            // initializes again, adding a second result of 0.
            meeting.ReleaseSDK();
            Assert.False(meeting.Initialized);

            meeting.GetH323Password();

            Assert.True(meeting.Initialized);
            Assert.Equal(new[] { 0, 0 }, authResults);
        }
    }
}
