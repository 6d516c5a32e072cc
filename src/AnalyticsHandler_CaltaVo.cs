/// <summary>
/// Sends each page the player reaches to both analytics services (Fabric Answers through
/// CrashlyticsHandler_CaltaVo and GameAnalytics through GameAnalytics_Handler_Caltavo); a service
/// whose handler is not in the scene is skipped.
/// </summary>
public static class AnalyticsHandler_CaltaVo
{
    public enum Page
    {
        Game_Page,
        Menu_Page,
        Revive_Success,
        Revive_Clicked,
        ShopPage,
        UpdatesPage,
        LevelsPage,
        HuntPage,
        Level_Completed,
        Level_Completed_Levels,
        Level_Failed,
        PausePage,
        Pause_To_Home
    }

    public static void SetReachedPage(Page page)
    {
        if (CrashlyticsHandler_CaltaVo.Instance)
            CrashlyticsHandler_CaltaVo.Instance.TrackCustomEvent(page.ToString());
        if (GameAnalytics_Handler_Caltavo.Instance)
            GameAnalytics_Handler_Caltavo.Instance.TrackCustomEvent(page.ToString());
    }

    public static void SetReachedPage(Page page, int levelNo)
    {
        if (CrashlyticsHandler_CaltaVo.Instance)
            CrashlyticsHandler_CaltaVo.Instance.TrackCustomEvent(page.ToString(), levelNo);
        if (GameAnalytics_Handler_Caltavo.Instance)
            GameAnalytics_Handler_Caltavo.Instance.TrackCustomEvent(page.ToString(), levelNo);
    }
}
