/// <summary>
/// Small helpers.
/// </summary>
public static class Cyvotor_Tools
{
    /// <summary>
    /// Seconds as a clock: parts 3 gives "hh:mm:ss", otherwise "mm:ss" (3 gives "00:03").
    /// </summary>
    public static string TimeString(int seconds, int parts)
    {
        int s = seconds % 60;
        if (parts == 3)
            return (seconds / 3600).ToString("00") + ":" + (seconds / 60 % 60).ToString("00") + ":" + s.ToString("00");
        return (seconds / 60).ToString("00") + ":" + s.ToString("00");
    }
}
