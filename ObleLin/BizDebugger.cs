/*
 * Writes debug lines to an attached debugger. Each line carries the milliseconds since the
 * previous message logged on the same instance. Every instance keeps its own clock, so timings
 * from separate instances never mix. The shared Instance is built with a prefix that turns logging
 * off.
 */
using System;

namespace ObleLin
{
    public class BizDebugger
    {
        /// <summary>
        /// Set at construction and again after each logged message. Disabled calls return before
        /// reaching it, so they never reset it.
        /// </summary>
        DateTime lastTime;
        string _prefix;
        public BizDebugger()
        {
            lastTime = DateTime.Now;
        }

        public BizDebugger(string prefix)
        {
            lastTime = DateTime.Now;
            _prefix = prefix;
        }

        private static BizDebugger _Instance = null;
        public static BizDebugger Instance
        {
            get
            {
                if (_Instance == null)
                {
                    // Created on first access with the disable prefix, so Debug calls through
                    // Instance log nothing.
                    _Instance = new BizDebugger("disable");
                }
                return _Instance;
            }
        }
        //Debug
        public void Debug(string message)
        {
            // A "disable" prefix in any letter case makes this instance a no-op.
            if (!string.IsNullOrEmpty(_prefix) && _prefix.Equals("disable", StringComparison.OrdinalIgnoreCase))
                return;
            TimeSpan costTime = DateTime.Now.Subtract(lastTime);
            string logMessage = string.Empty;
            if (string.IsNullOrEmpty(_prefix))
                logMessage = "DravaVoVideoDebugger: " + message + ":" + costTime.TotalMilliseconds.ToString() +"\n";
            else
                logMessage = "DravaVoVideoDebugger: " + _prefix + "--" + message + ":" + costTime.TotalMilliseconds.ToString() + "\n";
            // Debugger.Log sends the text only to an attached debugger.
            System.Diagnostics.Debugger.Log(0, "DravaVoVideoDebugger", logMessage);
            lastTime = DateTime.Now;
        }
    }
}
