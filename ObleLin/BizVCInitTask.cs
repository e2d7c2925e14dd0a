using System;
using System.IO;

namespace ObleLin
{
    /// <summary>
    /// Folders the program works in.
    /// </summary>
    public static class BizVCInitTask
    {
        /// <summary>
        /// %APPDATA%\ObleLin: Meeting.SetFixedRecordingPath makes the SDK record into its
        /// RecordFiles folder, where RecordService reads the recordings.
        /// </summary>
        public static string AppPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ObleLin"); }
        }
    }
}
