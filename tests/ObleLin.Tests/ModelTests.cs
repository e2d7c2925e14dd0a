/*
 * Checks the hashing and timestamp helpers of the request models. Tokens are MD5 hashes of fields
 * joined by "|" with a timestamp. An account token takes a new stamp on each read, while a
 * meeting-number token keeps one stamp. The stamp generator must give strictly increasing, unique
 * values even when called from several threads.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObleLin.Models.Request;
using Xunit;

namespace ObleLin.Tests
{
    public class ModelTests
    {
        [Fact]
        public void Md5HashIsLowerCaseHex()
        {
            var login = new LoginModel();
            login.SetPasswordAsHash("abc");

            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", login.LoginPass);
        }

        [Fact]
        public void AccountTokenHashesNamePasswordAndAFreshTimeStamp()
        {
            var model = new BaseTokenDataModel("alice", "hashed");

            // Each read of Token takes a new stamp and leaves it in TimeStamp, so the stamp must
            // be read right after the token.
            var first = model.Token;
            var firstStamp = model.TimeStamp;
            Assert.Equal(BaseTokenDataModel.MD5Hash("alice|hashed|" + firstStamp), first);

            var second = model.Token;
            Assert.True(long.Parse(model.TimeStamp) > long.Parse(firstStamp));
            Assert.Equal(BaseTokenDataModel.MD5Hash("alice|hashed|" + model.TimeStamp), second);
        }

        [Fact]
        public void MeetingNumberTokensHashTheNumberTheKeyAndOneTimeStamp()
        {
            var auth = new AuthLoginModel { MeetingNumber = "123" };
            var token = auth.Token;
            // Reading Token twice gives the same value, so this model fixes its stamp once rather
            // than per read.
            Assert.Equal(BaseTokenDataModel.MD5Hash("123|YOUR_VIRTUAL_USER_AUTH_KEY|" + auth.TimeStamp), token);
            Assert.Equal(token, auth.Token);

            var query = new NewQueryConfWithoutLoginModel { MeetingNumber = "123" };
            Assert.Equal(BaseTokenDataModel.MD5Hash("123|YOUR_NEW_QUERY_CONF_AUTH_KEY|" + query.TimeStamp), query.Token);
        }

        [Fact]
        public void TimeStampsStrictlyIncreaseAcrossThreads()
        {
            var stamps = new ConcurrentBag<long>();
            var increasing = new ConcurrentBag<bool>();
            // Four workers take 2000 stamps each; every thread must see its values rise, and all
            // 8000 must be distinct.
            Parallel.For(0, 4, _ =>
            {
                long last = 0;
                for (int i = 0; i < 2000; i++)
                {
                    var stamp = BaseTokenDataModel.GetActiveTimeStamp();
                    increasing.Add(stamp > last);
                    last = stamp;
                    stamps.Add(stamp);
                }
            });

            Assert.All(increasing, Assert.True);
            Assert.Equal(stamps.Count, new HashSet<long>(stamps).Count);
        }
    }
}
