using System;
using System.Collections.Generic;
using ObleLin.Properties;

namespace ObleLin.ServiceLogic
{
    /// <summary>
    /// Counts the wrong logins of each account while the program runs.
    /// </summary>
    public class AccountManager
    {
        static readonly Dictionary<string, int> wrongLogins = new Dictionary<string, int>();

        /// <summary>
        /// Adds one wrong login for the account. From the third one on it returns false and
        /// records the time in TheThridTimeWrongEnterAccountDateTime.
        /// </summary>
        public bool AddAccount(string userName)
        {
            int count;
            lock (wrongLogins)
            {
                wrongLogins.TryGetValue(userName ?? string.Empty, out count);
                wrongLogins[userName ?? string.Empty] = ++count;
            }
            if (count < 3)
                return true;
            Settings.Default.TheThridTimeWrongEnterAccountDateTime = DateTime.Now;
            Settings.Default.Save();
            return false;
        }
    }
}
