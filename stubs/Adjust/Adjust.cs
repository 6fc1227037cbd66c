// Plain stand-in of an attribution service's SDK (com.adjust.sdk): it only records the events the
// game tracks, so a host or a test can see that a sign-up reached it. Not the service.
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public string eventToken { get; }
        public AdjustEvent(string eventToken) { this.eventToken = eventToken; }
    }

    public static class Adjust
    {
        public static readonly List<string> TrackedEvents = new List<string>();
        public static void trackEvent(AdjustEvent adjustEvent) => TrackedEvents.Add(adjustEvent.eventToken);
    }
}
