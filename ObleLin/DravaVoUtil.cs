/*
 * Holds static text helpers for meeting content and update notices. One puts a start time into a
 * template, one picks the update message by the configured culture, and one strips labelled link
 * lines.
 */
using ObleLin.Models.Response;
using System;
using System.Text.RegularExpressions;
using ObleLin.Properties;
using ObleLin.ViewModels;
using ObleLin.Service;

namespace ObleLin
{
    public class DravaVoUtil
    {
        public static string GetRealHeadUrl(string sourceUrl)
        {
            return sourceUrl;
        }

        public static string FormatMeetingContentByLocalTime(string sourceContent, DateTime? theTime, bool getLocalTime=true)
        {
            // A given time is converted to local time unless getLocalTime is false, in which case
            // it is used as given. A missing time falls back to the current local time either way.
            DateTime dt = theTime.HasValue ? theTime.Value.ToLocalTime() : DateTime.Now;
            if (!getLocalTime)
                dt = theTime.HasValue ? theTime.Value : DateTime.Now;
            // Replaces every ${startTime} occurrence, using DateTime's default format for the
            // current culture.
            return sourceContent.Replace("${startTime}", dt.ToString());
        }
        public static string GetUpdatingMessage(CheckingVerstionResult updatingInfo)
        {
            string downMsg = "";
            // Trimming and lowercasing mean " ZH-CN " still picks the Chinese message; every other
            // culture gets the English one.
            switch(Settings.Default.Culture.Trim().ToLower())
            {
                case "zh-cn":
                    downMsg = updatingInfo.Data.UpdateMessage;
                    break;
                default:
                    downMsg = updatingInfo.Data.UpdateMessageEN;
                    break;
            }
            return downMsg;
        }

        public static string RemoveJoinUrl(string source, string joinUrl)
        {
            // Removes each "label: http(s)://..." line that follows a blank line. '.' stops at a
            // newline, so each removal ends at its line's end. Unix breaks are handled first, then
            // Windows breaks.
            Regex rgx = new Regex("\n\n.+:\\s(http|https)://.+");
            string s = rgx.Replace(source, "");
            rgx = new Regex("\r\n\r\n.+:\\s(http|https)://.+");
            s = rgx.Replace(s, "");
            return s;
        }
    }
}
