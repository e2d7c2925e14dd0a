/*
 * Tests BaseService against a FakeBackend on a loopback port. Each test sets the status and body
 * the backend will answer with, calls one service method, then checks the request the backend
 * recorded and the parsed result. xUnit builds a new class instance for each test, so every test
 * gets its own listener, and Dispose closes it. ConfigTests read Config inside AppDomains made by
 * ConfiguredDomain, because each domain reads its own configuration file and holds its own Config
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObleLin.Models.Request;
using ObleLin.Models.Response;
using ObleLin.Service;
using ObleLin.Tests.Helpers;
using Xunit;

namespace ObleLin.Tests
{
    public class BaseServiceTests : IDisposable
    {
        /// <summary>
        /// A fresh backend for each test, so Status and Body start at 200 and "{}" unless the test
        /// changes them.
        /// </summary>
        readonly FakeBackend backend = new FakeBackend();

        public BaseServiceTests()
        {
            // Runs before every test, since xUnit constructs this class once per test.
            Bootstrap.Initialize();
        }

        public void Dispose()
        {
            backend.Dispose();
        }

        /// <summary>
        /// FakeBackend answers every path alike, so the path here is arbitrary; the type argument
        /// fixes what GetData and PostData parse the answer into.
        /// </summary>
        BaseService<ResultWithData<MeetingBasicDataModel>> Service()
        {
            return new BaseService<ResultWithData<MeetingBasicDataModel>>(backend.Url + "appapi/x");
        }

        /// <summary>
        /// Holds one property of each kind the query builder must handle; going by the query the
        /// next test expects, the empty string, the null and the int.MinValue values are left out,
        /// and the rest are sent with camel-case names in declaration order.
        /// </summary>
        class Query
        {
            public string MeetingNumber { get; set; } = "123";
            public string Empty { get; set; } = "";
            public string Missing { get; set; }
            public int PageNo { get; set; } = 2;
            public int Duration { get; set; } = int.MinValue;
        }

        [Fact]
        public void GetDataBuildsTheQueryAndReadsTheDurationKeyWithItsTrailingSpace()
        {
            // The data key carries a trailing space, and the test requires Duration to be filled
            // from it, so the model's mapping must keep that exact key.
            backend.Body = "{\"status\":\"100\",\"message\":\"success\",\"data\":{\"confName\":\"a\",\"duration \":45}}";
            using (var service = Service())
            {
                var result = service.GetData(new Query());

                Assert.Equal("GET", backend.LastMethod);
                // MeetingNumber 123 and PageNo 2 remain; Empty, Missing and Duration drop out of
                // the query.
                Assert.Equal("meetingNumber=123&pageNo=2", backend.LastQuery);
                Assert.Equal(45, result.Data.Duration);
                Assert.Equal("a", result.Data.ConfName);
            }
        }

        [Fact]
        public void PostDataSendsOneFormFieldPerPropertyAndSkipsTheTypeEntry()
        {
            backend.Body = "{\"status\":\"100\",\"message\":\"success\"}";
            using (var service = Service())
            {
                var result = service.PostData(new LoginModel { LoginName = "alice", LoginPass = "pw" });

                Assert.Equal("success", result.Message);
                Assert.StartsWith("multipart/form-data", backend.LastContentType);
                // Field names are camel-cased as in the JSON. The default JSON settings write a
                // $type entry for models, as the test further down shows, and PostData must not
                // turn it into a form field.
                Assert.Contains("name=loginName", backend.LastBody);
                Assert.Contains("alice", backend.LastBody);
                Assert.Contains("name=loginPass", backend.LastBody);
                Assert.DoesNotContain("$type", backend.LastBody);
            }
        }

        [Fact]
        public void NewPostDataSendsTheObjectAsJson()
        {
            backend.Body = "{\"status\":\"100\",\"message\":\"success\"}";
            using (var service = Service())
            {
                service.NewPostData(new LoginModel { LoginName = "alice", LoginPass = "pw" });

                Assert.StartsWith("application/json", backend.LastContentType);
                Assert.Equal("alice", (string)JObject.Parse(backend.LastBody)["loginName"]);
            }
        }

        [Fact]
        public void DefaultJsonReadsTypeNamesOfModelsOnly()
        {
            var json = JsonConvert.SerializeObject(new LoginModel { LoginName = "alice" });

            // Serializing a model writes its type name, so reading it back as object yields a
            // LoginModel, while a type name that is not a model is rejected with
            // JsonSerializationException.
            Assert.Equal("alice", Assert.IsType<LoginModel>(JsonConvert.DeserializeObject<object>(json)).LoginName);
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<object>("{\"$type\":\"System.Object, mscorlib\"}"));
        }

        [Fact]
        public void AnAnswerOtherThan200GivesNull()
        {
            // Any HTTP status other than 200 must make all four calls return null rather than
            // throw.
            backend.Status = 500;
            using (var service = Service())
            {
                Assert.Null(service.GetData(new Query()));
                Assert.Null(service.PostData(new Query()));
                Assert.Null(service.NewPostData(new Query()));
                Assert.Null(service.NotStatusPostData<SimpleResult>(new Query()));
            }
        }

        [Fact]
        public void AProxyLoginAnswerEndsInTheProxyExceptionAndOtherFailuresInTheNetworkOne()
        {
            // A 407 answer raises the proxy exception from each of the three calls. The next block
            // shows that a 200 answer whose body is not JSON raises the network exception instead.
            backend.Status = 407;
            using (var service = Service())
            {
                Assert.Throws<DravaVoProxyServerException>(() => service.GetData(new Query()));
                Assert.Throws<DravaVoProxyServerException>(() => service.NewPostData(new Query()));
                Assert.Throws<DravaVoProxyServerException>(() => service.PostData(new Query()));
            }
            // The HTTP status is fine, so the failure here comes only from parsing the body.
            backend.Body = "not json";
            backend.Status = 200;
            using (var service = Service())
                Assert.Throws<DravaVoNetworkException>(() => service.NewPostData(new Query()));
        }

        [Fact]
        public void UploadFileSendsTheFileBesideTheTokenFieldsAndReturnsOnlyASuccess()
        {
            using (var service = Service())
            using (var file = new MemoryStream(Encoding.UTF8.GetBytes("PNGDATA")))
            {
                backend.Body = "{\"status\":\"100\",\"message\":\"success\"}";
                // The upload is multipart: the stream goes in an imgFile part under the given file
                // name, beside one field per model property.
                var result = service.UploadFile("head.png", file, new LoginModel { LoginName = "alice" });

                Assert.NotNull(result);
                Assert.Contains("name=imgFile", backend.LastBody);
                Assert.Contains("filename=head.png", backend.LastBody);
                Assert.Contains("PNGDATA", backend.LastBody);
                Assert.Contains("name=loginName", backend.LastBody);

                // The HTTP status stays 200, but a body status other than 100 counts as failure,
                // so UploadFile returns null.
                backend.Body = "{\"status\":\"200\",\"message\":\"failed\"}";
                // The first upload read the stream to its end, so it must be rewound or the second
                // upload would send no file bytes.
                file.Position = 0;
                Assert.Null(service.UploadFile("head.png", file, new LoginModel()));
            }
        }

        /// <summary>
        /// Records every progress value and sets Done on a report of 100 or more, so the test can
        /// wait for the final report with a timeout instead of assuming it arrived before Download
        /// returned.
        /// </summary>
        class Recorder : IProgress<double>
        {
            public readonly List<double> Values = new List<double>();
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public void Report(double value)
            {
                Values.Add(value);
                if (value >= 100) Done.Set();
            }
        }

        [Fact]
        public async Task DownloadWritesTheBodyAndReportsProgressUpTo100()
        {
            // A body of 10000 characters, so the test can demand more than one progress report
            // before the last one, which must be 100.
            backend.Body = new string('x', 10000);
            var progress = new Recorder();
            using (var service = Service())
            using (var target = new MemoryStream())
            {
                await service.Download(backend.Url + "file", progress, target, CancellationToken.None);

                Assert.True(progress.Done.Wait(10000));
                Assert.Equal(backend.Body, Encoding.UTF8.GetString(target.ToArray()));
                Assert.True(progress.Values.Count > 1);
                Assert.Equal(100, progress.Values[progress.Values.Count - 1]);
            }

            // A 404 makes Download throw InvalidOperationException; progress may be null and the
            // target Stream.Null.
            backend.Status = 404;
            using (var service = Service())
                await Assert.ThrowsAsync<InvalidOperationException>(() => service.Download(backend.Url + "file", null, Stream.Null, CancellationToken.None));
        }
    }

    public class ConfigTests
    {
        /// <summary>
        /// Derives from MarshalByRefObject so its method runs inside the configured domain, where
        /// Config reads that domain's appSettings through its own instance.
        /// </summary>
        public class Probe : MarshalByRefObject
        {
            public string ApiBaseUrl() { return Config.GetInstance().APIBaseUrl; }
        }

        [Theory]
        [InlineData("127.0.0.1:8080", "http://127.0.0.1:8080")]
        [InlineData("https://127.0.0.1", "https://127.0.0.1")]
        [InlineData("", "")]
        public void ApiBaseUrlGetsTheSchemeOnlyWhenItHasNone(string configured, string expected)
        {
            using (var domain = new ConfiguredDomain("APIBaseUrl", configured))
                Assert.Equal(expected, domain.Create<Probe>().ApiBaseUrl());
        }

        [Fact]
        public void SdkKeyComesFromAppSettings()
        {
            // Read in the test domain itself, so the values come from the test project's own
            // appSettings.
            var key = Config.GetInstance().SDKKey;

            Assert.Equal("test-key", key.kSDKKey);
            Assert.Equal("test-secret", key.kSDKSecret);
        }
    }
}
