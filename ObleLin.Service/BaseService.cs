/*
 * Sends the program's HTTP requests and turns their JSON answers into result models. A
 * BaseService<T> serves one endpoint: its constructor checks the connection, resolves the URL
 * against Config.APIBaseUrl and creates one HttpClient, going through the configured proxy when
 * one is set, and Dispose releases that client. The Post and Get methods block on that client and
 * deserialize a 200 answer into T or another model. They log and map failures: a 407 becomes
 * DravaVoProxyServerException, other exceptions become DravaVoNetworkException, and other statuses
 * give null. Download streams a file asynchronously, and UploadFile sends a multipart form without
 * that exception mapping.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ObleLin.Service
{
    /// <summary>
    /// T is limited to SimpleResult so the Post and Get methods can compare its Message with
    /// SuccessResult.
    /// </summary>
    public class BaseService<T> : IDisposable where T : Models.Response.SimpleResult
    {
        /// <summary>
        /// Created once in the constructor and shared by every request this instance sends; Dispose
        /// releases it.
        /// </summary>
        protected HttpClient httpClient;
        /// <summary>
        /// 用于校验是否保存成功
        /// </summary>
        public const string SuccessResult = "success";
        /// <summary>
        /// Absolute endpoint used by every Post, Get and upload method; Download takes its own URL
        /// instead.
        /// </summary>
        protected String Url;
        protected Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Kept private so every instance is created through the URL constructor.
        /// </summary>
        private BaseService()
        {
        }

        public BaseService(String url)
        {
            // The connection check runs first, so with no connection nothing is set up and the
            // caller gets DravaVoNetworkException from the constructor.
            if (!InternetCheck.IsConnectInternet())
            {
                throw new DravaVoNetworkException();
            }
            var config = Config.GetInstance();
            if (!url.StartsWith("http"))
            {
                url = string.Format("{0}/{1}", config.APIBaseUrl, url);
            }
            Url = url;
            // A proxy is used only when ProxyModel.Instance exists, has UseProxy set and has a
            // non-empty address; the address must parse as a Uri or the constructor throws.
            if (ProxyModel.Instance != null && ProxyModel.Instance.UseProxy && !string.IsNullOrEmpty(ProxyModel.Instance.Address))
            {
                var proxy = new WebProxy
                {
                    Address = new Uri(ProxyModel.Instance.Address),
                    Credentials = new
                        NetworkCredential(ProxyModel.Instance.UserName, ProxyModel.Instance.Password)
                };
                var httpClientHandler = new HttpClientHandler() { Proxy = proxy, };
                httpClient = new HttpClient(httpClientHandler);
            }
            else
                httpClient = new HttpClient();
        }

        /// <summary>
        /// Streams the body into writer in 4 KB chunks and reports percent from 0 to 100. The
        /// writer is left open for the caller. Errors are logged and rethrown through the returned
        /// task, which completes once the whole body is written.
        /// </summary>
        public async Task Download(string url, IProgress<double> progress, System.IO.Stream writer, CancellationToken token)
        {
            try
            {
                // ResponseHeadersRead returns as soon as the headers arrive, so the loop below
                // reads the body from the network instead of buffering it in memory first; the
                // token also cancels this wait.
                var response = await httpClient.GetAsync(
                    url, HttpCompletionOption.ResponseHeadersRead, token);
                // An error answer is released at once, so its connection goes back to the pool.
                if (!response.IsSuccessStatusCode)
                    response.Dispose();
                // This check comes before the general failure test so that a proxy login problem
                // gets its own exception type.
                if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    throw new DravaVoProxyServerException();
                if (!response.IsSuccessStatusCode)
                {
                    throw new InvalidOperationException("Download file failed");
                }
                // Without a Content-Length header, total is -1 and no progress is reported, but
                // the body is still copied.
                var total = response.Content.Headers.ContentLength.HasValue
                    ? response.Content.Headers.ContentLength.Value
                    : -1L;
                var canReportProgress = total != -1 && progress != null;

                using (var readStream = await response.Content.ReadAsStreamAsync())
                {
                    var totalRead = 0L;
                    var buffer = new byte[4096];
                    var isMoreToRead = true;

                    do
                    {
                        // Cancellation is checked before each read, so a cancel stops the copy
                        // with OperationCanceledException after at most one more chunk; bytes
                        // already written stay in writer.
                        token.ThrowIfCancellationRequested();


                        var readNum = await readStream.ReadAsync(buffer, 0, buffer.Length);

                        // A read of 0 bytes marks the end of the body and ends the loop.
                        if (readNum == 0)
                        {
                            isMoreToRead = false;
                        }
                        else
                        {
                            await writer.WriteAsync(buffer, 0, readNum);
                            totalRead += readNum;
                            if (canReportProgress)
                            {
                                // Percent of Content-Length copied so far; e.g. with total 10000,
                                // a first 4096-byte read reports 40.96, and the report reaches 100
                                // once all 10000 bytes are in.
                                progress.Report((double)totalRead / total * 100);
                            }

                        }
                    }

                    while (isMoreToRead);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown unchanged, so callers see the original
                // type, such as DravaVoProxyServerException or OperationCanceledException.
                logger.Error(ex, "Error in download:");
                throw;
            }
        }

        /// <summary>
        /// 提交操作
        /// </summary>
        /// <returns></returns>
        public T PostData(object data)
        {
            try
            {


                // The data is turned into JSON first so its top-level properties can be read by
                // name; with the settings from Bootstrap the names are camelCase and a "$type"
                // entry is added. Data that does not serialize to a JSON object, null included,
                // makes JObject.Parse throw, and the catch reports that as
                // DravaVoNetworkException.
                var content = JsonConvert.SerializeObject(data);
                var token = JObject.Parse(content);
                var contentPost = new MultipartFormDataContent();

                logger.Info(new { PostData = data, URL = Url, Method = "POST" });

                foreach (var item in token)
                {
                    // The type-name entry is metadata rather than a form field, so it is not sent.
                    if (item.Key == "$type")
                    {
                        continue;
                    }
                    // Each top-level property becomes one text part; nested objects and arrays are
                    // sent as their JSON text.
                    contentPost.Add(new StringContent(item.Value.ToString()), item.Key);

                }
                // Only a 200 response is deserialized. Other statuses are logged and give null.
                // A 407 ends in DravaVoProxyServerException; the catch turns every other exception
                // into DravaVoNetworkException.
                var response = httpClient.PostAsync(Url, contentPost).Result;
                if (response == null)
                    throw new ApplicationException("Unknown error");

                if (response.StatusCode == HttpStatusCode.OK)
                {

                    var dataResult = response.Content.ReadAsStringAsync().Result;
                    var result = DeserializeResponse<T>(dataResult);
                    // A reply whose Message is not "success" is still returned, so callers must
                    // check Message themselves; an empty or "null" body deserializes to null, so
                    // reading Message throws into the catch.
                    if (result.Message != SuccessResult)
                    {
                        logger.Error(dataResult);

                    }

                    return result;
                }
                if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    throw new DravaVoProxyServerException();
                logger.Error(response);
            }
            catch (DravaVoProxyServerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw new DravaVoNetworkException();
            }
            return null;
        }

        public T NewPostData(object data)
        {
            try
            {
                // Sends the whole object as one JSON body with content type application/json
                // instead of form fields; once Bootstrap.Initialize has run, the text has
                // camelCase names and "$type" entries.
                var inputJson = JsonConvert.SerializeObject(data);
                byte[] jsonBuffer = Encoding.UTF8.GetBytes(inputJson);
                var memoryStream = new System.IO.MemoryStream(jsonBuffer);
                var streamContent = new StreamContent(memoryStream);
                streamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                var response = httpClient.PostAsync(Url, streamContent).Result;
                if (response == null)
                    throw new ApplicationException("Unknown error");
                if (response.StatusCode == HttpStatusCode.OK)
                {

                    var dataResult = response.Content.ReadAsStringAsync().Result;

                    var result = DeserializeResponse<T>(dataResult);
                    // Same handling as PostData: a non-success Message is logged, but the result
                    // is still returned.
                    if (result.Message != SuccessResult)
                    {
                        logger.Error(dataResult);
                    }

                    return result;
                }
                if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    throw new DravaVoProxyServerException();
                logger.Error(response);

            }
            catch (DravaVoProxyServerException)
            {
                // Rethrown as is so the catch-all below does not turn a proxy failure into
                // DravaVoNetworkException.
                throw;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw new DravaVoNetworkException();
            }
            // Reached only after a status other than 200 or 407 was logged.
            return null;
        }

        public string NewPostDataToString(object data)
        {
            try
            {
                var inputJson = JsonConvert.SerializeObject(data);
                byte[] jsonBuffer = Encoding.UTF8.GetBytes(inputJson);
                var memoryStream = new System.IO.MemoryStream(jsonBuffer);
                var streamContent = new StreamContent(memoryStream);
                streamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                var response = httpClient.PostAsync(Url, streamContent).Result;
                if (response == null)
                    throw new ApplicationException("Unknown error");
                if (response.StatusCode == HttpStatusCode.OK)
                {

                    // Returns the raw body of a 200 answer without deserializing it or checking
                    // Message, so the caller can parse it later, for example with
                    // NewPostDataToEntity.
                    return response.Content.ReadAsStringAsync().Result;
                }
                if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    throw new DravaVoProxyServerException();
                logger.Error(response);

            }
            catch (DravaVoProxyServerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw new DravaVoNetworkException();
            }
            return null;
        }

        public T0 NewPostDataToEntity<T0>(string data) where T0 : class, new()
        {
            try
            {
                // Any parse failure, including JSON that does not fit T0, gives null instead of an
                // exception; an empty string also gives null.
                return DeserializeResponse<T0>(data);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public T0 NotStatusPostData<T0>(object data) where T0 : class, new()
        {
            try
            {
                var inputJson = JsonConvert.SerializeObject(data);
                byte[] jsonBuffer = Encoding.UTF8.GetBytes(inputJson);
                var memoryStream = new System.IO.MemoryStream(jsonBuffer);
                var streamContent = new StreamContent(memoryStream);
                streamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                var response = httpClient.PostAsync(Url, streamContent).Result;
                if (response == null)
                    throw new ApplicationException("Unknown error");
                if (response.StatusCode == HttpStatusCode.OK)
                {

                    var dataResult = response.Content.ReadAsStringAsync().Result;
                    // Unlike NewPostData, there is no Message check here, so answers not shaped as
                    // SimpleResult can be read; the rest of the error handling is the same.
                    return DeserializeResponse<T0>(dataResult);
                }
                if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    throw new DravaVoProxyServerException();
                logger.Error(response);

            }
            catch (DravaVoProxyServerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw new DravaVoNetworkException();
            }
            return null;
        }

        /// <summary>
        /// 获取数据
        /// </summary> 
        /// <returns></returns>
        public T GetData(object data)
        {
            try
            {

                // The query text comes from the public properties of data, so data must not be
                // null; when no property qualifies, the URL ends in "?".
                var property = ConvertInstanceToUrlParameters(data);
                var urlWithData = string.Format("{0}?{1}", Url, property);

                logger.Info(urlWithData);

                var response = httpClient.GetAsync(urlWithData).Result;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var dataResult = response.Content.ReadAsStringAsync().Result;

                    if (!string.IsNullOrEmpty(dataResult))
                    {
                        // Renames a key written with a trailing space, "duration ", to "duration"
                        // so it can match the model property during deserialization.
                        dataResult = dataResult.Replace("\"duration \":", "\"duration\":");
                    }
                    var result = DeserializeResponse<T>(dataResult);
                    if (result.Message != SuccessResult)
                    {
                        logger.Error(dataResult);

                    }

                    return result;
                }
                if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    throw new DravaVoProxyServerException();
                // The full query URL is logged on failure because it differs from Url.
                logger.Error("request url:" + urlWithData);

                logger.Error(response);
            }
            catch (DravaVoProxyServerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw new DravaVoNetworkException();
            }

            return null;

        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="uploadFile"></param>
        /// <param name="tokenData"></param>
        /// <returns></returns>
        public T UploadFile(String fieldName, System.IO.Stream uploadFile, object tokenData)
        {
            // Builds the same form fields as PostData from tokenData. This method has no
            // try/catch, so serialization, connection and parse errors reach the caller unmapped,
            // and a 407 is only logged like any other non-200 status.
            var content = JsonConvert.SerializeObject(tokenData);
            var token = JObject.Parse(content);
            var contentPost = new MultipartFormDataContent();
            logger.Info(new { PostData = tokenData, URL = Url, Method = "POST" });

            foreach (var item in token)
            {
                if (item.Key == "$type")
                {
                    continue;
                }
                contentPost.Add(new StringContent(item.Value.ToString()), item.Key);

            }
            // The file always goes in form field "imgFile", with fieldName as its file name. It is
            // streamed with the default buffer, so an empty file is sent as an empty part.
            contentPost.Add(new StreamContent(uploadFile), "imgFile", fieldName);
            var response = httpClient.PostAsync(Url, contentPost).Result;
            if (response.StatusCode == HttpStatusCode.OK)
            {

                var dataResult = response.Content.ReadAsStringAsync().Result;
                var result = DeserializeResponse<T>(dataResult);
                //如果上传失败，记录日志
                if (result.Message != SuccessResult)
                {
                    logger.Error(dataResult);

                }
                //统一返回成功或失败的信息状态，让客户端也判断
                if (result.Message == SuccessResult)
                {
                    // Only a result whose Message is "success" is returned; a failed upload gives
                    // null, the same as a non-200 status.
                    return result;
                }


            }
            else
            {
                logger.Error(response);
            }
            return null;
        }

        /// <summary>
        /// Builds "a=1&amp;b=x" from public properties, with the first letter lower-cased. For
        /// example, {MeetingNo="123", Page=2} gives "meetingNo=123&amp;page=2". Null values, values
        /// whose text is empty, and ints equal to Int32.MinValue are left out. Values are written
        /// as ToString() gives them, URL-encoded.
        /// </summary>
        string ConvertInstanceToUrlParameters(object instance)
        {
            var sBuilder = new StringBuilder(100);
            var type = instance.GetType();
            var properties = type.GetProperties();
            foreach (var property in properties)
            {
                var val = property.GetValue(instance, null);
                if (val == null || string.IsNullOrEmpty(val.ToString()))
                {
                    continue;
                }
                if (val.GetType() == typeof(int) && (int)val == Int32.MinValue)
                {
                    continue;
                }
                // Only the first character is lower-cased, so a property named "URLKey" is sent as
                // "uRLKey".
                var name = property.Name.Substring(0, 1).ToLower() + property.Name.Substring(1);
                sBuilder.AppendFormat("&{0}={1}", name, Uri.EscapeDataString(val.ToString()));
            }
            // Every pair is written with a leading "&" and Trim removes the first one, e.g.
            // "&meetingNo=123&page=2" becomes "meetingNo=123&page=2".
            return sBuilder.ToString().Trim(new [] { '&' });
        }

        private static TResult DeserializeResponse<TResult>(string json)
        {
            // Starts from the global defaults set in Bootstrap, such as camelCase naming, but
            // turns type-name handling off, so a "$type" entry in a server answer never picks the
            // type that is created. The factory returns a new settings object on each call, so
            // this change leaves the global settings as they were.
            var settings = JsonConvert.DefaultSettings != null ? JsonConvert.DefaultSettings() : new JsonSerializerSettings();
            settings.TypeNameHandling = TypeNameHandling.None;
            return JsonConvert.DeserializeObject<TResult>(json, settings);
        }

        /// <summary>
        /// Disposing the client also disposes the proxy handler it was built with, so the instance
        /// cannot send requests after this.
        /// </summary>
        public void Dispose()
        {
            if (httpClient != null)
            {
                httpClient.Dispose();
            }
        }
    }

    /// <summary>
    /// Common base of the program's services, which create a BaseService&lt;T&gt; for each call.
    /// </summary>
    public abstract class BaseService
    {
    }
}
