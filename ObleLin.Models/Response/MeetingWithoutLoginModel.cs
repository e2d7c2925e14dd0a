/*
 * Meeting details returned without login; StartTime is nullable, so a missing or null start stays
 * null.
 */
using System;

namespace ObleLin.Models.Response
{
    public class MeetingWithoutLoginModel : DataModel
    {
        public DateTime? StartTime { get; set; }
        public string Content { get; set; }
        public bool Pstn { get; set; }
        public string JoinUrl { get; set; }
        public string ConfName { get; set; }
        public bool Im { get; set; }
        public string Password { get; set; }
        public int Duration { get; set; }
    }
}
