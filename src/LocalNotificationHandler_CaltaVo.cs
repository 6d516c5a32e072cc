using Notifications;
using UnityEngine;

/// <summary>Schedules local notifications on the device.</summary>
public class LocalNotificationHandler_CaltaVo : MonoBehaviour
{
    public static LocalNotificationHandler_CaltaVo Instance;

    public string title = "Reward waiting";

    private int nextId = 1;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>Shows message after the given number of days from now.</summary>
    public void ScheduleNotification(int days, string message)
    {
        LocalNotifications.Schedule(nextId++, title, message, PluginManager.Instance.CurrentDateTime.AddDays(days));
    }
}
