/*
 * Signs requests for logged-in users: Token hashes login name, hashed password and a fresh
 * timestamp with MD5, and TimeStamp then returns that same stamp. Timestamps come from a
 * process-wide counter of UTC ticks that only moves forward, so no two calls in the process get
 * the same stamp. Read Token before TimeStamp, because TimeStamp stays null until Token has been
 * read, and each Token read replaces it.
 */
using NLog;
using System;
using System.Linq;
using System.Text;
using System.Threading;

namespace ObleLin.Models.Request
{
    public class BaseTokenDataModel
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();
        protected string stamp;
        private static long lastTimeStamp = DateTime.UtcNow.Ticks;

        public static string MD5Hash(string text)
        {
            try
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                {
                    byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(text);
                    byte[] hashBytes = md5.ComputeHash(inputBytes);

                    return BitConverter.ToString(hashBytes).Replace("-", string.Empty).ToLower();
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                // Hash failures are logged and yield null rather than throwing.
                return null;
            }
        }

        public BaseTokenDataModel()
        {
        }

        public BaseTokenDataModel(string userName, string hashedPassword) : this()
        {
            LoginName = userName;
            HashedPassword = hashedPassword;
        }

        public string LoginName { get; set; }

        private string HashedPassword { get; set; }

        public static long GetActiveTimeStamp()
        {
            long original, newValue;
            do
            {
                original = lastTimeStamp;
                long now = DateTime.UtcNow.Ticks;
                // If the ticks have not changed since the last call, for example 1000 twice, the
                // second call gets 1001; the compare-exchange retries whenever another thread
                // moved the counter in between.
                newValue = Math.Max(now, original + 1);
            } while (Interlocked.CompareExchange(ref lastTimeStamp, newValue, original) != original);

            return newValue;
        }

        public string Token
        {
            get
            {
                stamp = GetActiveTimeStamp().ToString();
                string textForHash = string.Format("{0}|{1}|{2}", this.LoginName, HashedPassword, stamp);

                return MD5Hash(textForHash);
            }
        }

        public string TimeStamp
        {
            get
            {
                return stamp;
            }
        }
    }
}
