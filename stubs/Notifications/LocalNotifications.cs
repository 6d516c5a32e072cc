// Stand-in for a mobile local notifications plug-in: prints the notification it would schedule.
using System;

namespace Notifications
{
    public static class LocalNotifications
    {
        public static void Schedule(int id, string title, string text, DateTime fireTime)
        {
            UnityEngine.EngineHost.Print("[notification] #" + id + " at " + fireTime.ToString("yyyy-MM-dd HH:mm") + ": " + title + " - " + text);
        }
    }
}
