/*
 * Holds string keys, the local save-file path and the time-service address that other code reads
 * as shared constants.
 */
using UnityEngine;

public class GameConstants_CaltaVo : MonoBehaviour
{


    public const string MENUAD_DOWNLOADED = "last_download_time";
    public const string INSTALLCOUNT_INCREASE = "CountIncreasedOnInstall";
    public const string CaltaVoAd = "caltavo_ad";
    public const string PreviousAdPkg = "previous_pkg";
    public const string NOTIFICATION_IDS = "NotificationIds";

    /// <summary>
    /// Built once, when the class is first used, by appending the file name to Unity's persistent
    /// data folder.
    /// </summary>
    public static string LocalGameDataPath = Application.persistentDataPath + "/GameData.dat";

    public const string DATE_TIME_URL = "https://timeservice.example/time.php";
}
